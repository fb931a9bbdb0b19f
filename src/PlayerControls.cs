/*
 * Holds the player's eight input actions with their default bindings, enables or disables them
 * together, and passes the primary action to one listener.
 */
using System;
using UnityEngine.InputSystem;

// Written by hand; Unity generates it from the input actions asset.
public class PlayerControls
{
    /// <summary>
    /// Each PlayerControls creates its own set of actions, so each InputManager has separate ones.
    /// </summary>
    public PlayerActions Player = new PlayerActions();

    public void Enable()
    {
        Array.ForEach(Player.actions, action => action.Enable());
    }

    public void Disable()
    {
        Array.ForEach(Player.actions, action => action.Disable());
    }

    public interface IPlayerActions
    {
        void OnPrimaryAction(InputAction.CallbackContext context);
    }

    public class PlayerActions
    {
        public InputAction Movement = new("/Keyboard/w");
        public InputAction Jump = new("/Keyboard/space");
        public InputAction Sprint = new("/Keyboard/leftShift");
        public InputAction PrimaryAction = new("/Mouse/leftButton");
        public InputAction SecondaryAction = new("/Mouse/rightButton");
        public InputAction PrimaryInteract = new("/Keyboard/e");
        public InputAction SecondaryInteract = new("/Keyboard/f");
        public InputAction ScrollAction = new("/Mouse/scroll");

        /// <summary>
        /// Builds a new array on each read, holding the same action objects, in the order of
        /// RebindButton.InputBindings.
        /// </summary>
        public InputAction[] actions =>
            [Movement, Jump, Sprint, PrimaryAction, SecondaryAction, PrimaryInteract, SecondaryInteract, ScrollAction];

        public void SetCallbacks(IPlayerActions instance)
        {
            // Only PrimaryAction is wired, and assignment replaces any earlier handler, so a
            // second SetCallbacks call takes over from the first listener.
            PrimaryAction.performed = instance.OnPrimaryAction;
        }
    }
}
