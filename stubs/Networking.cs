// Plain stand-in for the Unity engine's old networking layer, written from this game's calls.
using System;
using System.Linq;

namespace UnityEngine.Networking
{
    public class NetworkBehaviour : MonoBehaviour
    {
        public bool isLocalPlayer;
        public bool hasAuthority;
        public NetworkConnection connectionToClient;
    }

    public class NetworkConnection
    {
    }

    public static class NetworkServer
    {
        /// <summary>
        /// Unlike Unity, spawns nothing on clients; only sets hasAuthority on the object's own
        /// behaviours.
        /// </summary>
        public static bool SpawnWithClientAuthority(GameObject obj, NetworkConnection conn)
        {
            foreach (NetworkBehaviour behaviour in obj.components.OfType<NetworkBehaviour>())
            {
                behaviour.hasAuthority = conn != null;
            }
            return conn != null;
        }
    }

    public class SyncVarAttribute : Attribute
    {
    }

    public class ClientRpcAttribute : Attribute
    {
    }

    public class CommandAttribute : Attribute
    {
    }
}
