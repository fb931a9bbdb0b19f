/*
 * Starts a rebind of the chosen action through MenuController and writes the new key to the label,
 * or the current keybind when the callback gets null.
 */
using TMPro;
using UnityEngine;

public class RebindButton : MonoBehaviour
{
    public enum InputBindings
    {
        Movement,
        Jump,
        Sprint,
        PrimaryAction,
        SecondaryAction,
        PrimaryInteract,
        SecondaryInteract,
        ScrollAction
    }

    public InputBindings binding;
    public MenuController menuController;
    public TextMeshProUGUI text;

    public void OnClick()
    {
        menuController.RemapInput(binding, key => text.text = key ?? menuController.GetInputKeybind(binding));
    }
}
