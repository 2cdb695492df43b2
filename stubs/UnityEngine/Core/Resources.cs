// Stand-in for Unity's UnityEngine.Resources, TextAsset, AudioClip and UnityEngine.SceneManagement
// (engine not available here).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    // Text from path.csv or path.txt and audio from path.wav under Engine.ResourcesPath;
    // GameObjects are the prefabs the host registers.
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject))
            {
                return Engine.Prefab(path) as T;
            }
            string key = typeof(T).Name + ":" + path;
            if (!s_Cache.TryGetValue(key, out Object asset))
            {
                asset = typeof(T) == typeof(TextAsset) ? LoadText(path) : typeof(T) == typeof(AudioClip) ? LoadClip(path) : null;
                if (asset != null)
                {
                    asset.name = Path.GetFileName(path);
                    s_Cache[key] = asset;
                }
            }
            return asset as T;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return typeof(T) == typeof(GameObject) ? Engine.PrefabsUnder(path).ConvertAll(go => go as T).ToArray() : new T[0];
        }

        static TextAsset LoadText(string path)
        {
            foreach (string ext in new[] { ".csv", ".txt" })
            {
                string file = Path.Combine(Engine.ResourcesPath, path + ext);
                if (File.Exists(file))
                {
                    return new TextAsset { text = File.ReadAllText(file) };
                }
            }
            return null;
        }

        // Length = bytes of the "data" chunk / byte rate of the "fmt " chunk.
        static AudioClip LoadClip(string path)
        {
            string file = Path.Combine(Engine.ResourcesPath, path + ".wav");
            if (!File.Exists(file))
            {
                return null;
            }
            byte[] b = File.ReadAllBytes(file);
            int byteRate = 0, data = 0;
            for (int i = 12, size; i + 8 <= b.Length; i += 8 + size + (size & 1))
            {
                string id = System.Text.Encoding.ASCII.GetString(b, i, 4);
                size = BitConverter.ToInt32(b, i + 4);
                if (id == "fmt " && i + 20 <= b.Length)
                {
                    byteRate = BitConverter.ToInt32(b, i + 16);
                }
                else if (id == "data")
                {
                    data = size;
                    break;
                }
            }
            return new AudioClip { length = byteRate > 0 ? (float)data / byteRate : 0 };
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    // Scenes are built from the host's registrations at the end of the frame.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;

        // Progress stays 0.9 until allowSceneActivation; the scene is then built at the end of a frame.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation { scene = sceneName };
            Engine.pendingAsync = op;
            return op;
        }

        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };
    }
}
