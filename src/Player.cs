/*
 * When the local player starts, fires onPlayerAwake, lifts the spawn position 20 units and bumps
 * static counters. Update writes those counters to a text label each frame.
 */
using Mirror;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class Player : NetworkBehaviour
{
    public UnityEvent onPlayerAwake;
    /// <summary>
    /// These counters are static, so every Player instance shares and displays the same totals.
    /// </summary>
    public static int connections = 0;
    public static int successfulConnections = 0;
    public TextMeshProUGUI text;

    private InputManager input;

    public bool worked = false;

    public override void OnStartLocalPlayer()
    {
        connections += 1;
        print("CONNECTED: WAKING BEHAVIOURS");
        onPlayerAwake.Invoke();
        print("FINISHED WAKING BEHAVIOURS");

        print("PLAYER SPAWNED");
        transform.position += Vector3.up * 20;
        successfulConnections += 1;

        input = GetComponent<InputManager>();

        input.PrimaryActionPressed += () => connections += 1;
    }

    void Update()
    {
        text.text = connections + " | " + successfulConnections + " | " + worked + " | " + isLocalPlayer;
    }
}
