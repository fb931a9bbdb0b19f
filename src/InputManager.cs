/*
 * Creates the player's input actions on Awake, routes the primary action to the
 * PrimaryActionPressed event, and turns control names into display text.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.InputSystem;

public class InputManager : MonoBehaviour, PlayerControls.IPlayerActions
{
    public PlayerControls controls;
    public event Action PrimaryActionPressed;

    void Awake()
    {
        controls = new PlayerControls();
        controls.Player.SetCallbacks(this);
        controls.Enable();
    }

    public void Enable()
    {
        controls.Enable();
    }

    public void Disable()
    {
        controls.Disable();
    }

    public void OnPrimaryAction(InputAction.CallbackContext context)
    {
        PrimaryActionPressed?.Invoke();
    }

    public static string FormatKeybindString(string controlName)
    {
        // Capitalizes the first letter and puts a space before each later capital, so "leftShift"
        // gives "Left Shift" and "j" gives "J"; an empty name throws.
        return char.ToUpper(controlName[0]) + Regex.Replace(controlName[1..], "[A-Z]", " $0");
    }
}
