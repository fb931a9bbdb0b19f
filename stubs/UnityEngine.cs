// Stand-in for the Unity engine, without a renderer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal static List<Object> objects = new();

        public Object()
        {
            objects.Add(this);
        }

        public static T FindObjectOfType<T>() => objects.OfType<T>().FirstOrDefault();

        public static implicit operator bool(Object value) => value is not null;

        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            // Calls Update on every enabled behaviour whatever its GameObject's activeSelf, unlike
            // Unity, which skips inactive objects.
            objects.OfType<Behaviour>().Where(behaviour => behaviour.enabled).ToList().ForEach(behaviour => Call(behaviour, "Update"));
        }

        internal static void Call(object target, string method) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
    }

    public class GameObject : Object
    {
        private List<Component> components = new();
        public Transform transform = new();
        public bool activeSelf = true;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            // Awake runs at once even on an inactive GameObject, unlike Unity, which delays it
            // until the object is activated.
            Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localPosition;
    }

    public class RectTransform : Transform
    {
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Console.WriteLine(message);
    }

    public struct Vector2(float x, float y)
    {
        public float x = x;
        public float y = y;

        public static implicit operator Vector3(Vector2 value) => new(value.x, value.y, 0);
        public static implicit operator Vector2(Vector3 value) => new(value.x, value.y);
    }

    public struct Vector3(float x, float y, float z)
    {
        public float x = x;
        public float y = y;
        public float z = z;

        public static Vector3 up => new(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float b) => new(a.x * b, a.y * b, a.z * b);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
        public static float Abs(float value) => Math.Abs(value);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible;
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public class SpaceAttribute(float height) : Attribute
    {
        public float height = height;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static event Action<int> sceneLoaded;

        public static void LoadScene(int sceneBuildIndex)
        {
            // Clears all objects and input actions at once and passes the index to sceneLoaded,
            // whereas Unity completes a load on a later frame.
            Object.objects.Clear();
            InputSystem.InputAction.all.Clear();
            sceneLoaded?.Invoke(sceneBuildIndex);
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private Action listeners;

        public void AddListener(Action call) => listeners += call;

        public void Invoke() => listeners?.Invoke();
    }
}
