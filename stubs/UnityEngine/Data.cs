// Stand-in for the Unity engine (not Unity itself): stored preferences, JSON, resources, the
// application and web requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        private static string dataPath;

        /// <summary>
        /// A fixed value in this stub; in Unity it comes from the project's player settings.
        /// </summary>
        public static string version = "1.0";
        /// <summary>
        /// Read once from UNITY_INTERNET_REACHABILITY and NotReachable when that is unset or
        /// invalid; Unity reports the device's live network state.
        /// </summary>
        public static NetworkReachability internetReachability = Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_INTERNET_REACHABILITY"), out NetworkReachability r) ? r : NetworkReachability.NotReachable;
        public static readonly List<string> openedURLs = new List<string>();

        /// <summary>
        /// From UNITY_PERSISTENT_DATA_PATH, else a folder in the user's data folder; settable.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                {
                    dataPath = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "AllInOneWordGame");
                }
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            // Unity's persistentDataPath has no setter. Here setting it drops the cached
            // preferences so that they are read from the new folder.
            set
            {
                dataPath = value;
                PlayerPrefs.Reload();
            }
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        }

        public static void OpenURL(string url)
        {
            // Only records and prints the address, where Unity opens it.
            openedURLs.Add(url);
            Console.WriteLine("OpenURL " + url);
        }

        /// <summary>
        /// As Unity does on a normal quit, the preferences are written.
        /// </summary>
        public static void Quit()
        {
            // Unlike Unity, the program keeps running; only the save happens.
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Kept in a file under persistentDataPath, written on Save.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, JsonElement> values;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        internal static void Reload()
        {
            values = null;
        }

        private static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : new Dictionary<string, JsonElement>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out JsonElement value) && value.ValueKind == JsonValueKind.Number ? value.GetInt32() : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out JsonElement value) && value.ValueKind == JsonValueKind.String ? value.GetString() : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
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
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// Fills the public fields of a new T.
        /// </summary>
        public static T FromJson<T>(string json)
        {
            // System.Text.Json also fills public properties, which Unity's JsonUtility skips.
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }

    public static class Resources
    {
        /// <summary>
        /// A file under the output's Resources folder, with any extension; null when missing.
        /// </summary>
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            if (!Directory.Exists(folder))
            {
                return null;
            }
            foreach (string file in Directory.GetFiles(folder, Path.GetFileName(path) + ".*"))
            {
                Object loaded;
                switch (Path.GetExtension(file).ToLowerInvariant())
                {
                    case ".wav":
                    case ".mp3":
                    case ".ogg":
                        loaded = new AudioClip();
                        break;
                    case ".ttf":
                    case ".otf":
                        loaded = new Font();
                        break;
                    default:
                        loaded = new TextAsset();
                        break;
                }
                // The object gets only the file's name and none of its contents, unlike a loaded
                // Unity asset.
                loaded.name = Path.GetFileNameWithoutExtension(file);
                return loaded;
            }
            return null;
        }
    }

    /// <summary>
    /// An HTTP GET; the usual http_proxy setting applies. text is empty on error.
    /// </summary>
    public class WWW
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private readonly System.Threading.Tasks.Task<string> request;

        public WWW(string url)
        {
            request = client.GetStringAsync(url);
        }

        public bool isDone
        {
            get { return request.IsCompleted; }
        }

        public string text
        {
            get { return request.IsCompletedSuccessfully ? request.Result : string.Empty; }
        }

        /// <summary>
        /// null while the request runs and when it succeeded, as in Unity.
        /// </summary>
        public string error
        {
            get { return request.IsCompleted && !request.IsCompletedSuccessfully ? "request failed" : null; }
        }
    }
}
