// Stand-in for the Unity player's runtime services (frames, Time, Input, Debug, PlayerPrefs,
// Application, Resources and simple assets). Host is the one addition: the host program or a test
// calls it to run frames and press keys, as the Unity player would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// Runs one frame of that many seconds: scene loads, pending Starts, Updates, coroutines and
        /// tweens, then removes the destroyed objects.
        /// </summary>
        public static void RunFrame(float fSeconds)
        {
            // This frame sends no FixedUpdate or LateUpdate, which Unity's frame also sends.
            Time.s_nFrame++;
            Time.unscaledDeltaTime = fSeconds;
            Time.deltaTime = fSeconds * Time.timeScale;
            Time.s_dTime += Time.deltaTime;
            Input.s_setDown = Input.s_setPending;
            Input.s_setPending = new HashSet<KeyCode>();
            SceneManager.Update();
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (!mb.m_bStarted && mb.enabled && !mb.m_bDestroyed)
                {
                    mb.m_bStarted = true;
                    mb.Send("Start");
                }
            }
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.m_bStarted && mb.enabled && !mb.m_bDestroyed && mb.gameObject.activeInHierarchy)
                {
                    mb.Send("Update");
                }
            }
            foreach (Coroutine c in MonoBehaviour.s_listCoroutines.ToArray())
            {
                if (c.m_owner == null || !c.m_owner.gameObject.activeInHierarchy)
                {
                    MonoBehaviour.s_listCoroutines.Remove(c);
                }
                else if (Time.s_nFrame > c.m_nFrame && Time.s_dTime >= c.m_dResumeTime && !c.Step())
                {
                    MonoBehaviour.s_listCoroutines.Remove(c);
                }
            }
            DG.Tweening.DOTween.Update(Time.deltaTime, Time.unscaledDeltaTime);
            foreach (GameObject go in GameObject.s_listObjects.FindAll(go => go.m_bDestroyed))
            {
                go.transform.m_parent?.m_listChildren.Remove(go.transform);
                GameObject.s_listObjects.Remove(go);
            }
        }

        /// <summary>
        /// Presses the key for the next frame's Input.GetKeyDown.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            Input.s_setPending.Add(key);
        }

        private static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.s_listObjects.ToArray())
            {
                if (!go.m_bDestroyed && go.activeInHierarchy)
                {
                    list.AddRange(go.transform.GetComponents<MonoBehaviour>());
                }
            }
            return list;
        }
    }

    public static class Time
    {
        internal static double s_dTime;
        internal static int s_nFrame;

        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        RightArrow = 275,
        LeftArrow = 276,
    }

    public static class Input
    {
        internal static HashSet<KeyCode> s_setPending = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> s_setDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return s_setDown.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Ints and strings by key, kept in ~/.config/unity3d/identifier/prefs.json from run to run.
    /// </summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Holds only ints and strings; Unity's PlayerPrefs also keeps floats.
        /// </summary>
        private static Dictionary<string, object> s_dicValues;

        private static string sPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", Application.identifier, "prefs.json"); }
        }

        private static Dictionary<string, object> dicValues
        {
            get
            {
                if (s_dicValues == null)
                {
                    s_dicValues = new Dictionary<string, object>();
                    if (File.Exists(sPath))
                    {
                        foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(sPath)))
                        {
                            s_dicValues[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? pair.Value.GetInt32() : pair.Value.GetString();
                        }
                    }
                }
                return s_dicValues;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return dicValues.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            dicValues[key] = value;
        }

        public static string GetString(string key)
        {
            object value;
            return dicValues.TryGetValue(key, out value) && value is string ? (string)value : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            dicValues[key] = value;
        }

        public static void DeleteAll()
        {
            dicValues.Clear();
        }

        /// <summary>
        /// Values reach the file only through Save here; Unity also writes them when the
        /// application quits.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(sPath));
            File.WriteAllText(sPath, JsonSerializer.Serialize(dicValues));
        }
    }

    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
    }

    public static class Application
    {
        public static string identifier = string.Empty;
        /// <summary>
        /// Fixed at LinuxPlayer unless assigned, where Unity reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        public static void OpenURL(string url)
        {
            // Only prints here; Unity opens the address in the system's handler.
            Console.WriteLine("OpenURL " + url);
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Reads Resources/path.json or .txt beside the program as a TextAsset; null when there is none.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            // Only a TextAsset from a .json or .txt file loads here; any other type gives null,
            // where Unity loads any asset type kept under a Resources folder.
            foreach (string sExtension in new[] { ".json", ".txt" })
            {
                string sFile = Path.Combine(AppContext.BaseDirectory, "Resources", path + sExtension);
                if (typeof(T) == typeof(TextAsset) && File.Exists(sFile))
                {
                    return (T)(Object)new TextAsset(File.ReadAllText(sFile)) { name = Path.GetFileName(path) };
                }
            }
            return null;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; private set; }

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public class Texture2D : Object
    {
        /// <summary>
        /// Width and height are dropped here; Unity's texture keeps them.
        /// </summary>
        public Texture2D(int width, int height)
        {
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The rect and pivot are dropped here; Unity's sprite keeps them.
            return new Sprite { texture = texture };
        }
    }

    public class WaitForSeconds
    {
        internal float m_fSeconds;

        public WaitForSeconds(float seconds)
        {
            m_fSeconds = seconds;
        }
    }

    public class AsyncOperation
    {
        internal string m_sScene;
        internal LoadSceneMode m_eMode;

        public bool allowSceneActivation { get; set; } = true;
    }

    public class HideInInspector : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
