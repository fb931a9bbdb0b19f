// The start: plays the engine's and Mirror's part for a typed command a line.
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Mirror;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public class Program
{
    /// <summary>
    /// Wires by hand the references a scene would set, then spawns the local player; AddComponent
    /// runs Awake at once, so InputManager, added first, has live controls before later components
    /// wake.
    /// </summary>
    public static MenuController Spawn()
    {
        GameObject playerObject = new();
        playerObject.AddComponent<InputManager>();
        MenuController menuController = playerObject.AddComponent<MenuController>();
        menuController.firstPerson = playerObject.AddComponent<PlayerLook>();
        menuController.firstPerson.playerMovement = playerObject.AddComponent<PlayerMovement>();
        playerObject.AddComponent<PlayerInteract>().playerLook = menuController.firstPerson;
        // A second PlayerLook on the same object; GetComponent<PlayerLook> finds only the first,
        // so each one is reached through these fields.
        menuController.thirdPerson = playerObject.AddComponent<PlayerLook>();
        menuController.SwitchToFirstPerson();
        menuController.menu = new() { activeSelf = false };
        menuController.menuMove = new GameObject().AddComponent<RectTransform>();
        menuController.optionsSubMenus = new GameObject().AddComponent<RectTransform>();
        menuController.title = new GameObject().AddComponent<RectTransform>();
        menuController.titleOutPosition = -600;
        menuController.menuLength = 800;
        menuController.subMenuHeight = 400;
        menuController.menuMoveSpeed = 10;
        playerObject.AddComponent<PlayerDeath>().deathScreen = new() { activeSelf = false };
        RebindButton rebindButton = menuController.menu.AddComponent<RebindButton>();
        rebindButton.menuController = menuController;
        rebindButton.text = new();
        Player player = playerObject.AddComponent<Player>();
        player.text = new();
        player.onPlayerAwake = new();
        // Added before SpawnLocalPlayer, since the spawn calls OnStartLocalPlayer at once and a
        // listener added later would miss anything raised there.
        player.onPlayerAwake.AddListener(menuController.OnConnected);
        NetworkBehaviour.SpawnLocalPlayer(player);
        return menuController;
    }

    public static void Main()
    {
        MenuController menuController = Spawn();
        PlayerLook playerLook = menuController.firstPerson;
        RebindButton rebindButton = menuController.menu.GetComponent<RebindButton>();
        bool running = true;
        Application.quitting += () => running = false;
        SceneManager.sceneLoaded += scene => running = false;
        // running is checked before each read, so a command that quits or loads a scene still
        // finishes its frames and status line, and no later line is read.
        for (string line; running && (line = Console.ReadLine()) != null;)
        {
            // A single space separates words; press and rebind read words[1], which throws when
            // that word is missing.
            string[] words = line.Split(' ');
            if (words[0] == "press")
            {
                InputControl.Press(words[1]);
            }
            else if (words[0] == "rebind")
            {
                rebindButton.binding = Enum.Parse<RebindButton.InputBindings>(words[1]);
                rebindButton.OnClick();
            }
            else
            {
                // Any other first word names a public MenuController method; an unknown name gives
                // null, and the Invoke call then throws.
                MethodInfo method = typeof(MenuController).GetMethod(words[0]);
                // Each parameter takes the next word converted to its type, so "SetLookSensitivity
                // 40" passes 40; a missing word passes null, which reflection turns into the
                // default for a value-type parameter, and extra words are ignored.
                object result = method.Invoke(menuController, method.GetParameters().Select((parameter, index) =>
                    index + 1 < words.Length
                        ? TypeDescriptor.GetConverter(parameter.ParameterType).ConvertFromInvariantString(words[index + 1])
                        : null).ToArray());
                // Void methods give null, so only returned values are printed, on their own line,
                // such as "J" from GetInputKeybind Jump after a rebind to j.
                if (result != null)
                {
                    Console.WriteLine(result);
                }
            }

            // Thirty frames of 1/30 s give each command one second of simulated time before the
            // status line.
            for (int frame = 0; frame < 30; frame++)
            {
                UnityEngine.Object.RunFrame(1f / 30);
            }

            // Positions print with no decimals and look sensitivity with up to three; the two lock
            // numbers are the rotation and interaction lock counts.
            Console.WriteLine($"menu {menuController.menu.activeSelf} {menuController.menuMove.localPosition.x:0}"
                + $" options {menuController.optionsSubMenus.localPosition.y:0} title {menuController.title.localPosition.x:0}"
                + $" | cursor {Cursor.lockState} | locks {playerLook.RotationLockRequests}"
                + $" {menuController.GetComponent<PlayerInteract>().InteractionLockRequests}"
                + $" | look {playerLook.lookSensitivity:0.###} zoom {playerLook.zoomSensitivity}"
                + $" | third person {menuController.thirdPerson.enabled}"
                + $" | dead {menuController.GetComponent<PlayerDeath>().deathScreen.activeSelf}"
                + $" | button {rebindButton.text.text} | player {menuController.GetComponent<Player>().text.text}");
        }
    }
}
