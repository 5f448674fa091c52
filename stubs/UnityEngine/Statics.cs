// Stand-in for the Unity engine: input, resources, logging, saved preferences, time, the screen
// and scene loading, as far as the scripts use them.
using System;

namespace UnityEngine
{
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.pressed.Contains(key);
        }
    }

    public static class Resources
    {
        // The art is not here: each load is a blank placeholder of that name, outside the scene.
        public static Object Load(string path)
        {
            GameObject placeholder = new GameObject(path);
            Host.objects.Remove(placeholder);
            return placeholder;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Write("" + message);
        }

        public static void LogError(object message)
        {
            Write("Error: " + message);
        }

        static void Write(string line)
        {
            Console.WriteLine(line);
            Host.Logged.Add(line);
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        public static int GetInt(string key, int defaultValue = 0)
        {
            return Host.prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Host.prefs[key] = value;
        }

        public static string GetString(string key)
        {
            return Host.prefs.TryGetValue(key, out object v) && v is string s ? s : "";
        }

        public static void SetString(string key, string value)
        {
            Host.prefs[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Host.prefs.ContainsKey(key);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float time { get { return (float)Host.time; } }
    }

    public static class Screen
    {
        /// <summary>
        /// A plain field here; in Unity setting sleepTimeout changes whether the device screen
        /// dims, while this only stores the value.
        /// </summary>
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class GUILayout
    {
        /// <summary>
        /// Does nothing in this stub, where Unity's GUILayout.Space adds blank room to the current
        /// IMGUI layout.
        /// </summary>
        public static void Space(float pixels) { }
    }

    public static class Application
    {
        public static int loadedLevel { get { return Host.sceneNames.IndexOf(Host.loadedScene); } }
        public static string loadedLevelName { get { return Host.loadedScene; } }
        public static NetworkReachability internetReachability { get { return Host.Reachability; } }

        // The scene is replaced at the end of the frame.
        public static void LoadLevel(string name)
        {
            Host.pendingScene = name;
        }

        public static void LoadLevel(int index)
        {
            LoadLevel(index >= 0 && index < Host.sceneNames.Count ? Host.sceneNames[index] : "");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Application.LoadLevel(sceneName);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public TextAnchor alignment;
    }

    public class Image : Behaviour
    {
        public Sprite sprite, overrideSprite;
        public float fillAmount = 1f;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Scrollbar : Behaviour
    {
        public float value;
    }
}
