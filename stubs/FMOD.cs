// Stand-in for FMOD Studio and FMOD for Unity: it keeps bus volumes and logs what it would play.
using UnityEngine;

namespace FMOD
{
    public record struct GUID(int Data1, int Data2, int Data3, int Data4);
}

namespace FMOD.Studio
{
    public enum STOP_MODE { ALLOWFADEOUT, IMMEDIATE }
    public class Bus { public float volume = 1; public void setVolume(float volume) => this.volume = volume; }

    public struct EventInstance
    {
        internal string path;
        public bool isValid() => path != null;
        public void start() => Debug.Log("start " + path);
        /// <summary>
        /// Only logs and ignores the mode, while FMOD stops the playing instance.
        /// </summary>
        public void stop(STOP_MODE mode) => Debug.Log("stop " + path);
        /// <summary>
        /// Empty here; FMOD frees the instance once it stops.
        /// </summary>
        public void release() { }
        public void clearHandle() => path = null;
    }
}

namespace FMODUnity
{
    public struct EventReference { public FMOD.GUID Guid; public string Path; }

    public static class RuntimeManager
    {
        static readonly Dictionary<string, FMOD.Studio.Bus> buses = new();
        public static FMOD.Studio.Bus GetBus(string path) => buses.TryGetValue(path, out var bus) ? bus : buses[path] = new();
        public static FMOD.Studio.EventInstance CreateInstance(EventReference eventReference) => new() { path = eventReference.Path };
        public static void PlayOneShot(EventReference eventReference, Vector3 position) => Debug.Log($"play {eventReference.Path} at {position}");
        public static void PlayOneShot(FMOD.GUID guid, Vector3 position) => Debug.Log($"play {guid} at {position}");
    }
}
