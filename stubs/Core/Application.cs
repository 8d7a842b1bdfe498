// Stand-in for UnityEngine.Application and Screen (Unity engine core): platform, version, quitting,
// opening URLs (printed) and the screen's size.
using System;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string version = "1.6.31";
        public static int targetFrameRate = -1;
        /// Set once the game asks to quit; the player stops its loop then.
        public static bool quitRequested;

        public static void Quit()
        {
            quitRequested = true;
            Debug.Log("Application.Quit");
        }

        public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
        public static bool fullScreen = true;
        /// The desktop's resolution, whatever the size of the game's window.
        public static Resolution currentResolution => new Resolution { width = 1920, height = 1080 };

        public static void SetResolution(int w, int h, bool fullscreen)
        {
            width = w;
            height = h;
            fullScreen = fullscreen;
        }
    }
}
