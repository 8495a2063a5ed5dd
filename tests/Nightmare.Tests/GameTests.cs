/*
 * Checks the built scene end to end. The static constructor builds the scene, adds a remote
 * connection, starts the host and runs one frame, and every test then works on that shared state.
 * Queries go through FindObjectsByType, so only active objects count.
 */
using System.Reflection;
using Cinemachine;
using FMODUnity;
using Mirror;
using UnityEngine;
using Xunit;

// One started scene serves all tests; the remote player spawns first.
public class GameTests
{
    static readonly RoomHandler[] rooms;

    static GameTests()
    {
        var manager = Program.BuildScene();
        // Taken before the host starts, while both rooms are still active and findable.
        rooms = Find<RoomHandler>();
        // Added before StartHost registers connection 0, so a loop over connections reaches the
        // remote one first.
        NetworkServer.connections[1] = new NetworkConnectionToClient();
        manager.StartHost();
        Engine.Frame(0.5f);
    }

    static T[] Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectsByType<T>(FindObjectsSortMode.None);

    [Fact]
    public void StartingTheHostGeneratesTheDungeon()
    {
        Assert.Empty(Find<RoomHandler>());
        // The remote player comes first; its virtual camera keeps the disabled state copied from
        // the template, while the local one's is expected on.
        Assert.Equal(new[] { false, true }, Find<CameraMovement>().Select(p => p.GetComponent<CinemachineVirtualCamera>().enabled));
    }

    [Fact]
    public void NamedRoomsAreShownOrKept()
    {
        var dungeon = Find<DungeonHandler>()[0];
        dungeon.RevealCurrentRooms([rooms[0]]);
        Assert.Equal(rooms[..1], Find<RoomHandler>());
        dungeon.HideAllButCurrentRooms([rooms[0]]);
        Assert.Equal(rooms[..1], Find<RoomHandler>());
        dungeon.HideAllButCurrentRooms([]);
        Assert.Empty(Find<RoomHandler>());
    }

    [Fact]
    public void QTurnsTheCameraAndOrientationAndTheWheelZooms()
    {
        var players = Find<CameraMovement>();
        // Read from the local player; every clone shares this one Transform because Instantiate
        // copies the field reference.
        var orientation = (Transform)typeof(CameraMovement).GetField("playerOrientation", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(players[1]);
        Input.heldKeys.Add(KeyCode.Q);
        Input.axes["Mouse ScrollWheel"] = 1;
        Engine.Frame(0.5f);
        var cameras = players.Select(p => $"{p.transform.forward} {p.GetComponent<CinemachineFramingTransposer>().m_CameraDistance}");
        // Only the local camera is expected to move: (0.71, 0, 0.71) is (0, 0, 1) turned 45° by
        // the stub Rotate, and its distance goes from 10 to 8; the shared orientation turns with
        // it.
        Assert.Equal("(0, 0, 1) 10 (0.71, 0, 0.71) 8 (0.71, 0, 0.71)", $"{string.Join(" ", cameras)} {orientation.forward}");
    }

    [Fact]
    public void AudioReachesTheEngine()
    {
        var (audio, log, sound) = (AudioManager.Instance, new StringWriter(), new EventReference { Path = "event:/A" });
        (audio.masterVolume, audio.ambienceVolume, audio.sfxVolume) = (0.5f, 0.25f, 0.75f);
        Engine.Frame(0.5f);
        Assert.Equal(new[] { 0.5f, 0.25f, 0.75f }, new[] { "bus:/", "bus:/Ambience", "bus:/SFX" }.Select(p => RuntimeManager.GetBus(p).volume));
        // Debug.Log writes to Console, so from here the stub FMOD log lines go into the writer;
        // the second DestroyAmbience is expected to add nothing.
        Console.SetOut(log);
        audio.InitializeAmbience(sound);
        audio.DestroyAmbience();
        audio.DestroyAmbience();
        audio.PlayOneShot(sound, new Vector3(1, 2, 3));
        Assert.Equal("start event:/A\nstop event:/A\nplay event:/A at (1, 2, 3)\n", log.ToString());
        // The extra managers must not stay findable, so each type should still yield only its
        // first instance.
        new GameObject().AddComponent<AudioManager>();
        new GameObject().AddComponent<FMODEvents>();
        Assert.Same(audio, Assert.Single(Find<AudioManager>()));
        Assert.Same(FMODEvents.Instance, Assert.Single(Find<FMODEvents>()));
    }
}
