/*
 * Shows the assigned death screen object when death is initiated.
 */
using UnityEngine;

public class PlayerDeath : MonoBehaviour
{
    public GameObject deathScreen;

    public void InitiateDeath()
    {
        deathScreen.SetActive(true);
    }
}
