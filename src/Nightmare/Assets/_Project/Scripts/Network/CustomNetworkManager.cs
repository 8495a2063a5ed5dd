/*
 * Publishes itself as a static instance, passes server scene changes on to each active dungeon,
 * and spawns one player clone per connection.
 */
using Mirror;
using UnityEngine;

public class CustomNetworkManager : NetworkManager
{
    public static CustomNetworkManager Instance { get; private set; }

    public override void Awake()
    {
        base.Awake();
        Instance = this;
    }

    public override void OnServerSceneChanged(string sceneName)
    {
        foreach (var dungeon in FindObjectsByType<DungeonHandler>(FindObjectsSortMode.None))
        {
            dungeon.OnServerSceneLoaded();
        }
    }

    public void SpawnAllPlayers()
    {
        foreach (var conn in NetworkServer.connections.Values)
        {
            // Each connection gets its own fresh clone of the prefab, in the connections
            // dictionary's enumeration order.
            NetworkServer.AddPlayerForConnection(conn, Instantiate(playerPrefab));
        }
    }
}
