// Stand-in for the Unity engine's assets and platform services: sprites, sounds, animations, text
// assets read from the game's Resources folder, JsonUtility, PlayerPrefs kept in a file, the data
// folder, the device id, and the platform's sign-in service (a plain stand-in that answers no).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Animation : Component
    {
    }

    public class Animator : Component
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("AudioSource: played " + clip.name);
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }

    public static class Resources
    {
        /// <summary>
        /// Reads the file at that path, less its extension, under the Resources folder copied to the
        /// build output; null when there is none.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string[] files = Directory.GetFiles(folder, Path.GetFileName(path) + ".*");
            return (files.Length == 0) ? null : new TextAsset(File.ReadAllText(files[0])) as T;
        }

        public static void UnloadUnusedAssets()
        {
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }

    public static class Application
    {
        /// <summary>
        /// The folder for the game's files on this machine; a test may point it elsewhere before
        /// anything reads it.
        /// </summary>
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
    }

    public static class SystemInfo
    {
        public static readonly string deviceUniqueIdentifier = Environment.MachineName;
    }

    /// <summary>
    /// String preferences, read from a file in persistentDataPath at first use and written back on Save.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static string GetString(string key)
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    public static class Social
    {
        public static readonly LocalUser localUser = new LocalUser();
    }

    /// <summary>
    /// The platform's sign-in service: this machine has no platform account, so it answers no.
    /// </summary>
    public class LocalUser
    {
        public void Authenticate(Action<bool> callback)
        {
            Console.WriteLine("Social: sign-in asked");
            callback(false);
        }
    }
}
