/*
 * Runs dungeon setup on the server after a scene load, then asks the network manager to spawn all
 * players. Generation is a coroutine chain: the rooms are collected from the scene, every client
 * is told to hide them, a short wait follows, then the item step runs, then the players spawn. The
 * same rooms array backs the methods that hide or reveal only the rooms passed in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Mirror;
using UnityEngine;

public class DungeonHandler : NetworkBehaviour
{
    [SerializeField] private RoomHandler[] rooms;
    
    [Server]
    public void OnServerSceneLoaded()
    {
        StartCoroutine(GenerateDungeon());
    }

    [Server]
    private IEnumerator GenerateDungeon()
    {
        yield return GenerateRooms();
        yield return GenerateItems();
        
        Debug.Log("Dungeon Generated. Spawning players.");
        CustomNetworkManager.Instance.SpawnAllPlayers();
    }

    [Server]
    private IEnumerator GenerateRooms()
    {
        // Replaces the inspector array with every RoomHandler in the scene, in no set order.
        rooms = FindObjectsByType<RoomHandler>(FindObjectsSortMode.None);

        RpcHideEachRoom();

        yield return new WaitForSeconds(0.1f);
    }

    [Server]
    private IEnumerator GenerateItems()
    {
        yield return null;
    }

    [ClientRpc]
    private void RpcHideEachRoom()
    {
        HideEachRoom();
    }

    private void HideEachRoom()
    {
        if (rooms.Length == 0)
            return;
        
        foreach (var spawnedRoom in rooms)
        {
            spawnedRoom.HideRoom();
        }
    }
    
    public void HideAllButCurrentRooms(List<RoomHandler> currentRooms)
    {
        foreach (var spawnedRoom in rooms)
        {
            if (!currentRooms.Contains(spawnedRoom))
            {
                spawnedRoom.HideRoom();
            }
        }
    }

    public void RevealCurrentRooms(List<RoomHandler> roomsToReveal)
    {
        foreach (var spawnedRoom in rooms)
        {
            if (roomsToReveal.Contains(spawnedRoom))
            {
                spawnedRoom.RevealRoom();
            }
        }
    }
}
