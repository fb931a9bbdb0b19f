/*
 * Holds the look component and a count of interaction lock requests.
 */
using UnityEngine;

public class PlayerInteract : MonoBehaviour
{
    public PlayerLook playerLook;
    public int InteractionLockRequests;
}
