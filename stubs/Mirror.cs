// Stand-in for Mirror in host mode: server and local client are one process; a [ClientRpc] call runs in place.
using UnityEngine;

namespace Mirror;

public class ServerAttribute : Attribute { }
public class ClientRpcAttribute : Attribute { }
public class NetworkBehaviour : MonoBehaviour { public bool isLocalPlayer; }
public class NetworkConnectionToClient { }

public static class NetworkServer
{
    public static NetworkConnectionToClient localConnection;
    public static Dictionary<int, NetworkConnectionToClient> connections = new();

    /// <summary>
    /// Only sets isLocalPlayer; Mirror would also spawn the object.
    /// </summary>
    public static void AddPlayerForConnection(NetworkConnectionToClient conn, GameObject player)
    {
        foreach (var b in player.components.OfType<NetworkBehaviour>()) b.isLocalPlayer = conn == localConnection;
    }
}

public class NetworkManager : MonoBehaviour
{
    public GameObject playerPrefab;
    public string onlineScene;
    public virtual void Awake() => DontDestroyOnLoad(gameObject);
    public virtual void OnServerSceneChanged(string sceneName) { }

    // The online scene is loaded already.
    public void StartHost()
    {
        NetworkServer.connections[0] = NetworkServer.localConnection = new();
        OnServerSceneChanged(onlineScene);
    }
}
