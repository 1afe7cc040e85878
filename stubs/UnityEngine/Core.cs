// Stand-in for the Unity engine's services that src/ calls: Time, Random (the engine's rules: an int
// Range leaves out the max, a float Range and value take both ends), Input, Application, Debug,
// PlayerPrefs (kept in memory, loaded from and saved to one plain file), Resources (registered assets,
// else blank placeholders for missing art), SceneManager, and the script attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class DisallowMultipleComponent : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Random
    {
        static System.Random _random = new System.Random(0);

        /// <summary>Host side: the seed of the sequence.</summary>
        public static void InitState(int seed) { _random = new System.Random(seed); }

        public static float value { get { return _random.Next(0, (1 << 24) + 1) / (float)(1 << 24); } }

        public static int Range(int min, int max) { return min < max ? _random.Next(min, max) : min; }

        public static float Range(float min, float max) { return min + (max - min) * value; }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        /// <summary>Host side: the key counts as pressed down during the next frame.</summary>
        public static void PressKey(KeyCode key) { keys.Add(key); }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    }

    public enum SystemLanguage { English, Russian }

    public static class Application
    {
        /// <summary>Set by the host; English unless it says otherwise.</summary>
        public static SystemLanguage systemLanguage = SystemLanguage.English;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        static string _filePath;

        /// <summary>Host side: the file that Save writes; setting it loads what the file holds.</summary>
        public static string FilePath
        {
            get { return _filePath; }
            set
            {
                _filePath = value;
                _values.Clear();
                if (value == null || !File.Exists(value)) return;
                foreach (string line in File.ReadAllLines(value))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length != 3) continue;
                    _values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2], CultureInfo.InvariantCulture)
                        : (object)float.Parse(parts[2], CultureInfo.InvariantCulture);
                }
            }
        }

        public static int GetInt(string key, int defaultValue) { return _values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }

        public static void SetInt(string key, int value) { _values[key] = value; }

        public static float GetFloat(string key, float defaultValue) { return _values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }

        public static void SetFloat(string key, float value) { _values[key] = value; }

        public static void DeleteAll() { _values.Clear(); }

        public static void Save()
        {
            if (_filePath == null) return;
            File.WriteAllLines(_filePath, _values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : "float") + "\t"
                + ((IFormattable)kv.Value).ToString("R", CultureInfo.InvariantCulture)));
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> _assets = new Dictionary<string, Object>();

        /// <summary>Host side: an asset under a path; a GameObject leaves the scene and is kept active, as a prefab.</summary>
        public static void Register(string path, Object asset)
        {
            if (asset is GameObject go)
            {
                go.isAsset = true;
                go.SetActiveSilently(true);
                Engine.roots.Remove(go);
            }
            _assets[path] = asset;
        }

        internal static void Clear() { _assets.Clear(); }

        public static Object Load(string path) { return _assets.TryGetValue(path, out Object asset) ? asset : Load<GameObject>(path); }

        /// <summary>A registered asset, else the blank placeholder for missing art (kept for the path).</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (_assets.TryGetValue(path, out Object asset) && asset is T) return (T)asset;
            string key = typeof(T).Name + ":" + path;
            if (!_assets.TryGetValue(key, out asset))
            {
                if (typeof(T) == typeof(GameObject)) asset = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false) { isAsset = true };
                else if (typeof(T) == typeof(Sprite)) asset = new Sprite { name = path };
                else return null;
                _assets[key] = asset;
            }
            return (T)asset;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string activeScene = "";

        /// <summary>At the end of the frame the current scene goes and the host's builder for this one runs.</summary>
        public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }

        public static Scene GetActiveScene() { return new Scene { name = activeScene }; }
    }
}

namespace UnityEngine.Assertions
{
    /// <summary>Named by a using line in src/; nothing in it is called.</summary>
    public static class Assert { }
}
