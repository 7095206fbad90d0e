// Stand-in for the rest of the Unity engine that the scripts call. There is no renderer and no sound
// device: lines and sounds are dropped. PlayerPrefs keeps its keys in one plain file in the user's
// config folder, as the engine does, so progress outlives a restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        public void SetInteger(string name, int value) => integers[name] = value;

        public int GetInteger(string name) => integers.TryGetValue(name, out int value) ? value : 0;
    }

    public class AudioClip : Object
    {
    }

    public static class AudioSource
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
        }
    }

    public class Camera : Behaviour
    {
    }

    public static class PlayerPrefs
    {
        static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", "platformer", "prefs");
        static Dictionary<string, string> keys;

        static Dictionary<string, string> Keys => keys ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        /// <summary>For the host: keeps the keys in another file and reads them from it.</summary>
        public static void UseFile(string path)
        {
            file = path;
            keys = null;
        }

        public static string GetString(string key) => Keys.TryGetValue(key, out string value) ? value : "";

        public static void SetString(string key, string value) => Keys[key] = value;

        public static void SetInt(string key, int value) => Keys[key] = value.ToString();

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllLines(file, Keys.Select(pair => pair.Key + "\t" + pair.Value));
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
