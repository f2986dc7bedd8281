// Stand-in for Unity's runtime services: Time, Application, SceneManager, Debug, Resources and its
// assets, Input (no device: nothing pressed), Screen, the coroutine yields, Handheld (no movie
// player) and AndroidJavaClass/AndroidJavaObject (no Android runtime: creating one throws).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float seconds)
        {
            frameCount++;
            unscaledDeltaTime = seconds;
            realtimeSinceStartup += seconds;
            deltaTime = seconds * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = 0f;
            frameCount = 0;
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
        internal static bool quitRequested;

        public static string dataPath = string.Empty;
        public static string persistentDataPath = string.Empty;
        public static string loadedLevelName = string.Empty;

        public static RuntimePlatform platform
        {
            // Always reports LinuxPlayer in this stub, whatever the host; Unity reports the
            // platform the player really runs on.
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static void LoadLevel(string name)
        {
            Engine.LoadScene(name);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation { scene = name };
            Engine.loads.Add(op);
            return op;
        }

        public static void Quit()
        {
            // In this stub it only logs and sets quitRequested, and the process keeps running; a
            // Unity player closes when Quit is called.
            Console.WriteLine("[application] quit asked for");
            quitRequested = true;
        }
    }

    public sealed class Coroutine
    {
        internal readonly Engine.Routine routine;

        internal Coroutine(Engine.Routine routine)
        {
            this.routine = routine;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame
    {
    }

    public class AsyncOperation
    {
        internal string scene;

        public bool allowSceneActivation = true;

        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("Exception: " + exception);
        }
    }

    public class TextAsset : Object
    {
        readonly string content;

        internal TextAsset(string content)
        {
            this.content = content;
        }

        public string text
        {
            get { return content; }
        }
    }

    public class Texture : Object
    {
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
        }

        public void Release()
        {
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Data tables are read from resources/&lt;path&gt;.txt; art, sound and prefabs are not in the
    /// repository and come back as blank placeholders named after the path (a prefab: an empty
    /// GameObject that is not in the scene). The same path gives the same object, as in Unity.
    /// </summary>
    public static class Resources
    {
        internal static string root = "Resources";
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type type)
        {
            string file = Path.Combine(root, path + ".txt");
            if ((type == typeof(Object) || type == typeof(TextAsset)) && File.Exists(file))
            {
                return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            if (type == typeof(TextAsset))
            {
                return null;
            }
            if (type == typeof(Object))
            {
                type = typeof(GameObject);
            }
            string key = type.Name + ":" + path;
            Object asset;
            if (!cache.TryGetValue(key, out asset) || asset == null)
            {
                string name = Path.GetFileName(path);
                asset = type == typeof(GameObject) ? new GameObject(name, true) : (Object)Activator.CreateInstance(type, true);
                asset.name = name;
                cache[key] = asset;
            }
            return asset;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // In this stub nothing is freed and the cache keeps every placeholder; Unity unloads
            // assets that nothing references.
            return new AsyncOperation { progress = 1f, isDone = true };
        }
    }

    public enum KeyCode
    {
        Escape = 27,
    }

    public static class Input
    {
        public static Vector3 mousePosition
        {
            get { return Vector3.zero; }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return false;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return false;
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public enum FullScreenMovieControlMode
    {
        CancelOnInput = 2,
    }

    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Console.WriteLine("[movie] " + path + " asked for; there is no movie player here");
            return false;
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        internal AndroidJavaObject()
        {
        }

        public void Call(string methodName, params object[] args)
        {
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return default(T);
        }

        public void CallStatic(string methodName, params object[] args)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            return default(T);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            throw new Exception("AndroidJavaClass " + className + ": there is no Android runtime here");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }
    }
}
