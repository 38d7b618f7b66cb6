// Stand-in for the game engine's static services: Time, Input (set by the host), Screen,
// SleepTimeout, Application, Debug (through Host's log), Resources (blank placeholders),
// SceneManager and Scene, and the immediate-mode GUI (labels are recorded for the host).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Game seconds of this frame (1/60 * timeScale); fixedDeltaTime inside FixedUpdate.</summary>
        public static float deltaTime { get; internal set; } = 1f / 60f;

        public static float time
        {
            get { return (float)Host.now; }
        }

        public static float timeScale { get; set; } = 1f;

        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public static class Input
    {
        static readonly Dictionary<string, bool> buttons = new Dictionary<string, bool>();

        public static Vector3 acceleration { get; set; }

        public static void SetButton(string name, bool held)
        {
            buttons[name] = held;
        }

        public static bool GetButton(string buttonName)
        {
            return buttons.TryGetValue(buttonName, out bool held) && held;
        }

        /// <summary>The session has no axis device, so every axis rests at 0.</summary>
        public static float GetAxis(string axisName)
        {
            return 0f;
        }

        internal static void Reset()
        {
            buttons.Clear();
            acceleration = default(Vector3);
        }
    }

    public static class Screen
    {
        public static int width
        {
            get { return 1280; }
        }

        public static int height
        {
            get { return 720; }
        }

        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        /// <summary>The setting PERSISTENT_DATA_PATH, else ./save.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                return string.IsNullOrEmpty(path) ? "./save" : path;
            }
        }

        /// <summary>Ends the session: Host.QuitRequested turns true.</summary>
        public static void Quit()
        {
            Host.Quit();
        }

        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadLevel(int index)
        {
            Host.RequestLoad(index);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Print(message == null ? "Null" : message.ToString());
        }

        public static void LogError(object message)
        {
            Host.Print("[error] " + message);
        }
    }

    public static class Resources
    {
        static readonly Dictionary<(Type, string), Object> loaded = new Dictionary<(Type, string), Object>();

        /// <summary>A blank placeholder asset of type T with the given name (the same one each time).</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (!loaded.TryGetValue((typeof(T), path), out Object asset))
            {
                asset = (Object)Activator.CreateInstance(typeof(T), true);
                asset.name = path;
                loaded[(typeof(T), path)] = asset;
            }
            return (T)asset;
        }

        internal static void Reset()
        {
            loaded.Clear();
        }
    }

    /// <summary>Immediate-mode GUI: labels are recorded for the host, buttons are never pressed.</summary>
    public static class GUI
    {
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        public static void Label(Rect position, string text)
        {
            Host.labels.Add(text);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Host.labels.Add(text);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return false;
        }

        public static void DrawTexture(Rect position, Texture image)
        {
        }
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }

        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return Host.active;
        }

        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Host.RequestLoad(sceneBuildIndex);
        }

        public static void LoadScene(string sceneName)
        {
            Host.RequestLoad(sceneName);
        }
    }
}
