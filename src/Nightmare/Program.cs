/*
 * Builds a test scene by hand and then drives it from standard input. BuildScene adds the audio
 * objects, camera, dungeon, two rooms and an inactive player template, and hands that template to
 * a network manager as its prefab. Main starts the host, turns each input line into held keys and
 * a scroll value, runs one half-second frame, then prints each active camera's facing and
 * distance.
 */
using System.Reflection;
using Cinemachine;
using UnityEngine;

// Does Unity's part: loads the scene, then plays a frame a line.
public static class Program
{
    public static CustomNetworkManager BuildScene()
    {
        new GameObject().AddComponent<AudioManager>();
        new GameObject().AddComponent<FMODEvents>();
        new GameObject().AddComponent<Camera>();
        new GameObject().AddComponent<DungeonHandler>();
        new GameObject().AddComponent<RoomHandler>();
        new GameObject().AddComponent<RoomHandler>();
        var orientation = new GameObject().transform;

        var player = new GameObject();
        // The stub's GetCinemachineComponent returns this transposer, and Main and the tests read
        // its distance.
        player.AddComponent<CinemachineFramingTransposer>();
        player.AddComponent<CinemachineVirtualCamera>().enabled = false;
        var movement = player.AddComponent<CameraMovement>();
        SetField(movement, "playerOrientation", orientation);
        SetField(movement, "canRotate", true);
        SetField(movement, "canZoom", true);
        SetField(movement, "zoomSpeed", 2f);
        SetField(movement, "rotationSpeed", 90f);
        SetField(player.AddComponent<CameraWallDetection>(), "player", orientation);
        // Inactive, so FindObjectsByType and the frame loop skip the template; only the clones
        // spawned from it are found and updated.
        player.SetActive(false);

        var manager = new GameObject().AddComponent<CustomNetworkManager>();
        manager.playerPrefab = player;
        return manager;
    }

    /// <summary>
    /// Finds only private fields declared on the target's own type; a wrong name leaves GetField
    /// null, and the call then throws.
    /// </summary>
    private static void SetField(object target, string name, object value) =>
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    public static void Main()
    {
        BuildScene().StartHost();
        while (Console.ReadLine() is { } line)
        {
            var words = line.Split(' ');
            // The held set is replaced on every line, so a key counts for that frame only; numeric
            // words add up, so "Q 0.5 0.5" holds Q and scrolls 1.
            Input.heldKeys = words.Where(word => word is "Q" or "E").Select(Enum.Parse<KeyCode>).ToHashSet();
            Input.axes["Mouse ScrollWheel"] = words.Sum(word => float.TryParse(word, out var wheel) ? wheel : 0);
            Engine.Frame(0.5f);
            foreach (var camera in UnityEngine.Object.FindObjectsByType<CameraMovement>(FindObjectsSortMode.None))
                Console.WriteLine($"camera facing {camera.transform.forward}, distance {camera.GetComponent<CinemachineFramingTransposer>().m_CameraDistance}");
        }
    }
}
