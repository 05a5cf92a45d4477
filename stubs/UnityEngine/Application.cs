// Stands in for the Unity engine: Application (paths, platform, level loading, quit), Time, Screen and QualitySettings.
using System;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
    }

    public static class Application
    {
        public static string dataPath { get { return Engine.dataPath; } }

        public static string persistentDataPath { get { return Engine.persistentDataPath; } }

        // A desktop build: PlatformWork treats everything but Android as one.
        public static RuntimePlatform platform
        {
            get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer; }
        }

        /// <summary>
        /// Fixed true in this stub, unlike Unity, which gives false in the editor outside Play
        /// mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }

        public static string loadedLevelName { get; internal set; } = "";

        public static AsyncOperation LoadLevelAsync(string name) { return Engine.LoadLevel(name); }

        /// <summary>
        /// Only writes the URL to the console, unlike Unity, which opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

        /// <summary>
        /// The process keeps running here, unlike a Unity player, which exits.
        /// </summary>
        public static void Quit()
        {
            Engine.quitRequested = true;
            foreach (MonoBehaviour b in Object.FindObjectsOfType(typeof(MonoBehaviour)))
                Engine.Call(b, "OnApplicationQuit");
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }

        public static float timeScale { get; set; } = 1f;

        public static float deltaTime { get { return Engine.frameTime * timeScale; } }

        public static float unscaledDeltaTime { get { return Engine.frameTime; } }

        public static int frameCount { get; internal set; }
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;

        public static int height { get; private set; } = 720;

        public static bool fullScreen { get; set; }

        public static Resolution[] resolutions
        {
            get
            {
                int[] sizes = { 800, 600, 1024, 768, 1280, 720, 1366, 768, 1600, 900, 1920, 1080 };
                var list = new Resolution[sizes.Length / 2];
                for (int i = 0; i < list.Length; i++)
                    list[i] = new Resolution { width = sizes[2 * i], height = sizes[2 * i + 1] };
                return list;
            }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }
}
