// Stands in for UnityEngine.Application, Screen, Input and SystemInfo: fixed answers, no real device; the host's pointer.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>Stand-in only: the address last passed to OpenURL.</summary>
        public static string LastOpenedURL;

        /// <summary>PERSISTENT_DATA_PATH, else ./persistent; created on use.</summary>
        public static string persistentDataPath
        {
            get
            {
                var p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Directory.GetCurrentDirectory(), "persistent");
                Directory.CreateDirectory(p);
                return p;
            }
        }
        public static RuntimePlatform platform => RuntimePlatform.Android;
        // Reachable: the network stand-ins answer no ad and fail requests, so the game's own "no video" paths run.
        // Stand-in only: a test may set NotReachable, as a device that loses its network.
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static void OpenURL(string url) { LastOpenedURL = url; Debug.Log("OpenURL: " + url); }
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    public enum KeyCode { None = 0, Escape = 27 }

    // No real device: the one pointer (mouse button 0) is pressed and released by the host (Engine.Pointer),
    // read as the engine reads it each frame; no touches, no keys.
    public static class Input
    {
        static bool pressed, held, wasHeld;
        static Vector3 position, framePosition;

        public static Vector3 mousePosition => framePosition;
        public static bool GetMouseButtonDown(int button) => button == 0 && held && !wasHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && !held && wasHeld;
        public static bool GetKeyDown(KeyCode key) => false;

        internal static void Set(bool press, Vector3 screenPosition) { pressed = press; position = screenPosition; }
        // At the start of each frame: the pointer's state as it is now, and as it was in the last frame.
        internal static void NewFrame() { wasHeld = held; held = pressed; framePosition = position; }
        internal static void Reset() { pressed = held = wasHeld = false; position = framePosition = Vector3.zero; }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => "0123456789abcdef0123456789abcdef";
    }
}
