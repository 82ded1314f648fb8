// Stand-in for Unity's engine (UnityEngine), not Unity: the window, the mouse, PlayerPrefs, URLs and screenshots.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    // a fixed window
    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }

    // the host moves the mouse
    public static class Input
    {
        public static Vector3 mousePosition;
    }

    // kept in a plain file, where Unity keeps them on Linux, so that they outlive a restart
    public static class PlayerPrefs
    {
        private static string Path()
        {
            return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "unity3d", "IBTVI", "prefs.json");
        }

        private static Dictionary<string, string> Load()
        {
            return File.Exists(Path()) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path())) : new Dictionary<string, string>();
        }

        public static string GetString(string key, string defaultValue)
        {
            return Load().TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Dictionary<string, string> prefs = Load();
            prefs[key] = value;
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path()));
            File.WriteAllText(Path(), JsonSerializer.Serialize(prefs));
        }
    }

    public static class Application
    {
        // the last URL asked for, for the host to show: nothing is opened
        public static string openedURL;

        public static void OpenURL(string url)
        {
            openedURL = url;
        }
    }

    public static class ScreenCapture
    {
        // the last screenshot written, for the host to show
        public static string written;

        // no renderer: the screenshot is a blank 1x1 placeholder PNG; a relative path is taken from the current folder
        public static void CaptureScreenshot(string filename)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filename)));
            File.WriteAllBytes(filename, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC"));
            written = filename;
        }
    }
}
