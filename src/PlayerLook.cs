/*
 * Holds the movement link, a rotation lock count and two sensitivities.
 */
using UnityEngine;

public class PlayerLook : MonoBehaviour
{
    public PlayerMovement playerMovement;
    public int RotationLockRequests;
    public float lookSensitivity;
    public float zoomSensitivity;
}
