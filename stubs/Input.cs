// Stand-in for the Unity engine: time, input set by the host for each frame, the screen, the
// platform and PlayerPrefs kept in a plain text file. Not Unity's code.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float deltaTime = 1f / 60;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public enum KeyCode { None, Space, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }

    public static class Input
    {
        /// <summary>What the host holds for the next frame: mouse button 0, the pointer and keys.</summary>
        public static bool mouseHeld;
        public static Vector3 mousePosition;
        public static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        static bool wasHeld, down, up;

        /// <summary>
        /// Always empty here, so code that reads touches never sees one; Unity fills this from the
        /// device each frame.
        /// </summary>
        public static Touch[] touches { get { return new Touch[0]; } }

        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }

        internal static void BeginFrame()
        {
            down = mouseHeld && !wasHeld;
            up = !mouseHeld && wasHeld;
        }

        internal static void EndFrame() { wasHeld = mouseHeld; }

        internal static void Clear()
        {
            mouseHeld = wasHeld = down = up = false;
            mousePosition = Vector3.zero;
            keysHeld.Clear();
        }
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }

    public enum RuntimePlatform { WindowsEditor, Android, LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
    }

    /// <summary>Integers saved as "key=value" lines in PlayerPrefs.txt in the working folder.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(FileName))
                        foreach (var line in File.ReadAllLines(FileName))
                        {
                            int eq = line.LastIndexOf('=');
                            if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) values[line.Substring(0, eq)] = v;
                        }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out int v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // Rewrites the file on every call; Unity keeps changes in memory until
            // PlayerPrefs.Save or quit.
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save()
        {
            File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
        }
    }
}
