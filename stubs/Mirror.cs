// Stand-in for Mirror: a player's spawn on its client; no transport, no server.
using UnityEngine;

namespace Mirror
{
    public class NetworkBehaviour : MonoBehaviour
    {
        public bool isLocalPlayer;

        public virtual void OnStartLocalPlayer()
        {
        }

        public static void SpawnLocalPlayer(NetworkBehaviour player)
        {
            player.isLocalPlayer = true;
            player.OnStartLocalPlayer();
        }
    }
}
