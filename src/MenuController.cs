/*
 * Drives an in-game pause menu that slides between horizontal pages, locks or frees the cursor and
 * player input, and lets the user rebind input actions. OnConnected must run first to cache the
 * player components. Until then, MenuPressed, the sensitivity setters and the rebind methods hit
 * null fields. Button handlers change subMenu and optionsSubMenu, and each frame Update eases the
 * panels toward positions derived from those numbers. Once the menu has slid back to page zero,
 * Update hides it. Rebinding pauses the InputManager and restores it when the interactive
 * operation completes or is cancelled.
 */
using System;
using Mirror;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.Samples.RebindUI;

public class MenuController : MonoBehaviour
{
    private InputManager inputManager;
    private PlayerInteract playerInteract;
    private PlayerMovement playerMovement;
    private PlayerLook playerLook;

    
    /// <summary>
    /// Keeps Update animating while the menu is open or still sliding closed, and is cleared once
    /// the panels settle at page zero.
    /// </summary>
    private bool active = false;

    public GameObject menu;
    public RectTransform menuMove;
    public RectTransform optionsSubMenus;
    public RectTransform title;
    public float titleOutPosition;
    public float titleInPosition;
    /// <summary>
    /// The current menu page, where 0 means closed; the horizontal panel target is subMenu *
    /// menuLength.
    /// </summary>
    private int subMenu = 0;
    private int optionsSubMenu = 0;

    /// <summary>
    /// menuLength is the width of one menu page and subMenuHeight the height of one options page,
    /// in local units; menuMoveSpeed scales the per-frame lerp factor.
    /// </summary>
    [Space(10)] 
    public float menuLength;
    public float subMenuHeight;
    public float menuMoveSpeed;
    
    [Space(50)] public PlayerLook thirdPerson;
    public PlayerLook firstPerson;

    public void SwitchToFirstPerson()
    {
        thirdPerson.enabled = false;
        firstPerson.enabled = true;
    }

    public void SwitchToThirdPerson()
    {
        firstPerson.enabled = false;
        thirdPerson.enabled = true;
    }
    
    public void OnConnected()
    {
        // These references stay null until this runs, and every lock, sensitivity and rebind
        // method reads them.
        playerInteract = GetComponent<PlayerInteract>();
        inputManager = GetComponent<InputManager>();
        playerLook = GetComponent<PlayerInteract>().playerLook;
        playerMovement = playerLook.playerMovement;
    }

    void Update()
    {
        if (active)
        {
            Vector2 menuPos = menuMove.localPosition;

            // Each frame closes the fraction menuMoveSpeed * deltaTime of the remaining gap; for
            // example, speed 10 at 0.016 s moves 16% of the way, and with subMenu 2 and menuLength
            // 800 the target x is 1600.
            menuMove.localPosition = new Vector2(
                Mathf.Lerp(menuPos.x, subMenu * menuLength, menuMoveSpeed * Time.deltaTime), menuPos.y);
            // The title sits at titleOutPosition only on page zero and at titleInPosition on every
            // other page.
            title.localPosition = new Vector2(
                Mathf.Lerp(title.localPosition.x, subMenu == 0 ? titleOutPosition : titleInPosition,
                    menuMoveSpeed * Time.deltaTime), title.localPosition.y);
            optionsSubMenus.localPosition = new Vector2(optionsSubMenus.localPosition.x,
                Mathf.Lerp(optionsSubMenus.localPosition.y, optionsSubMenu * subMenuHeight,
                    menuMoveSpeed * Time.deltaTime));

            // This test uses the position read before this frame's move; once page zero is within
            // 0.01 units, the menu and title are hidden and animation stops.
            if (subMenu == 0 && Mathf.Abs(menuPos.x) < 0.01f)
            {
                active = false;
                menu.SetActive(false);
                title.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// When closed, this opens to page 1 and takes one rotation lock and one interaction lock.
    /// Otherwise it steps back one page and releases those locks only on reaching page zero, so
    /// each open is paired with a single release.
    /// </summary>
    public void MenuPressed()
    {
        if (subMenu == 0)
        {
            active = true;
            menu.SetActive(true);
            title.gameObject.SetActive(true);
            subMenu = 1;

            playerLook.RotationLockRequests += 1;
            playerInteract.InteractionLockRequests += 1;
            // Frees and shows the cursor for clicking menu buttons; the closing path locks and
            // hides it again.
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }
        else
        {
            subMenu -= 1;
            if (subMenu == 0)
            {
                playerLook.RotationLockRequests -= 1;
                playerInteract.InteractionLockRequests -= 1;
                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;
            }
        }
    }

    /// <summary>
    /// Advances a page without touching the locks, because they were already taken when the menu
    /// opened.
    /// </summary>
    public void IncreaseSubMenu()
    {
        subMenu += 1;
    }

    /// <summary>
    /// Applies the same release logic as the back branch of MenuPressed, for use by on-screen back
    /// buttons.
    /// </summary>
    public void DecreaseSubMenu()
    {
        subMenu -= 1;
        if (subMenu == 0)
        {
            playerLook.RotationLockRequests -= 1;
            playerInteract.InteractionLockRequests -= 1;
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
    }

    /// <summary>
    /// Closes the menu at once: it releases the locks and snaps the panels and title to their
    /// closed positions instead of sliding them. It then starts death handling on the first
    /// PlayerDeath found in the scene.
    /// </summary>
    public void OpenDeathScreenTEMP()
    {
        subMenu = 0;
        playerLook.RotationLockRequests -= 1;
        playerInteract.InteractionLockRequests -= 1;
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        
        menuMove.localPosition = new Vector2(subMenu * menuLength, menuMove.localPosition.y);
        title.localPosition = new Vector2(titleOutPosition, title.localPosition.y);
        FindObjectOfType<PlayerDeath>().InitiateDeath();
    }

    public void SetOptionsSubMenu(int n)
    {
        optionsSubMenu = n;
    }

    public void SetLookSensitivity(float value)
    {
        // Scales the raw UI value down; for example, 100 becomes 0.5.
        playerLook.lookSensitivity = value * 0.005f;
    }

    public void SetZoomSensitivity(float value)
    {
        playerLook.zoomSensitivity = value;
    }

    public void QuitToDesktop()
    {
        Application.Quit();
    }

    public static void LoadScene(int scene)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
    }

    /// <summary>
    /// Resolves the action for the chosen binding, then starts an interactive rebind. The callback
    /// receives the formatted new control name, or null when the user cancels.
    /// </summary>
    public void RemapInput(RebindButton.InputBindings binding, Action<string> callback)
    {
        InputAction action;
        switch (binding)
        {
            case RebindButton.InputBindings.Movement:
                action = inputManager.controls.Player.Movement;
                break;
            case RebindButton.InputBindings.Jump:
                action = inputManager.controls.Player.Jump;
                break;
            case RebindButton.InputBindings.Sprint:
                action = inputManager.controls.Player.Sprint;
                break;
            case RebindButton.InputBindings.PrimaryAction:
                action = inputManager.controls.Player.PrimaryAction;
                break;
            case RebindButton.InputBindings.SecondaryAction:
                action = inputManager.controls.Player.SecondaryAction;
                break;
            case RebindButton.InputBindings.PrimaryInteract:
                action = inputManager.controls.Player.PrimaryInteract;
                
                break;
            case RebindButton.InputBindings.SecondaryInteract:
                action = inputManager.controls.Player.SecondaryInteract;
                break;
            case RebindButton.InputBindings.ScrollAction:
                action = inputManager.controls.Player.ScrollAction;
                break;
            default:
                throw new Exception("No input binding selected for RemapInput.");
        }
        
        // Pauses player input during the rebind so the key being pressed doesn't trigger gameplay;
        // both the cancel and complete handlers re-enable it.
        inputManager.Disable();
        // Escape cannot be chosen as a binding and instead cancels the rebind; after a match, the
        // operation waits 0.1 s for a better candidate control.
        action.PerformInteractiveRebinding()
            .WithControlsExcluding("/Keyboard/Escape")
            .WithCancelingThrough("/Keyboard/Escape")
            .OnMatchWaitForAnother(0.1f)
            .OnCancel(operation =>
            {
                callback(null);
                operation.Dispose();
                inputManager.Enable();
            })
            .OnComplete(operation =>
            {
                callback(operation.canceled
                    ? null
                    : InputManager.FormatKeybindString(operation.selectedControl.name));
                // The path is read before Dispose releases the operation.
                string message = operation.selectedControl.path;
                operation.Dispose();
                inputManager.Enable();
                print("REBOUND KEY TO " + message);
            }).Start();
    }

    /// <summary>
    /// Reports the first control each action currently resolves to, formatted for display.
    /// </summary>
    public string GetInputKeybind(RebindButton.InputBindings binding)
    {
        switch (binding)
        {
            case RebindButton.InputBindings.Movement:
                return InputManager.FormatKeybindString
                    (inputManager.controls.Player.Movement.controls[0].name);
            case RebindButton.InputBindings.Jump:
                return InputManager.FormatKeybindString
                    (inputManager.controls.Player.Jump.controls[0].name);
            case RebindButton.InputBindings.Sprint:
                return InputManager.FormatKeybindString
                    (inputManager.controls.Player.Sprint.controls[0].name);
            case RebindButton.InputBindings.PrimaryAction:
                return InputManager.FormatKeybindString
                    (inputManager.controls.Player.PrimaryAction.controls[0].name);
            case RebindButton.InputBindings.SecondaryAction:
                return InputManager.FormatKeybindString
                    (inputManager.controls.Player.SecondaryAction.controls[0].name);
            case RebindButton.InputBindings.PrimaryInteract:
                return InputManager.FormatKeybindString
                    (inputManager.controls.Player.PrimaryInteract.controls[0].name);
            case RebindButton.InputBindings.SecondaryInteract:
                return InputManager.FormatKeybindString
                    (inputManager.controls.Player.SecondaryInteract.controls[0].name);
            case RebindButton.InputBindings.ScrollAction:
                return InputManager.FormatKeybindString
                    (inputManager.controls.Player.ScrollAction.controls[0].name);
            default:
                throw new Exception("No input binding selected for RemapInput.");
        }
    }

    public void RebindTest(RebindActionUI rebindActionUI, InputActionRebindingExtensions.RebindingOperation operation)
    {
        print(0);
    }

    public void RebindTest1(RebindActionUI rebindActionUI, string str1, string str2, string str3)
    {
        // Unity's object test skips this block when the InputManager is missing or destroyed.
        if (inputManager)
        {
            // Re-registers the InputManager as the callback receiver for the Player action map.
            inputManager.controls.Player.SetCallbacks(inputManager);
            print(inputManager.controls.Player.PrimaryInteract.controls[0].name);
        }
    }
}
