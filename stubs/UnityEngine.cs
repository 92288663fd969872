// Stand-in for the Unity engine, the host of the game's scripts; not the engine. It holds only the
// engine members that the scripts call, plus HostLoop.RunFrame, the stand-in's own call that runs one
// frame: Update of every live MonoBehaviour, then each coroutine whose yield is done. There is no
// scene, renderer or audio device: an AudioSource keeps its settings and says what it plays.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using NVorbis;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        bool destroyed;

        // As in Unity, a destroyed object tests false.
        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        // Unity defers this to the end of the frame; the stand-in destroys at once.
        public static void Destroy(Object obj)
        {
            if (!obj)
                return;
            GameObject go = obj as GameObject;
            if (go != null)
                go.DestroyComponents();
            MonoBehaviour behaviour = obj as MonoBehaviour;
            if (behaviour != null)
            {
                HostLoop.behaviours.Remove(behaviour);
                HostLoop.Send(behaviour, "OnDestroy");
            }
            obj.destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        // As in Unity, the routine runs at once up to its first yield.
        public void StartCoroutine(IEnumerator routine)
        {
            HostLoop.Start(this, routine);
        }
    }

    public class GameObject : Object
    {
        static readonly List<GameObject> scene = new List<GameObject>();
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public static GameObject Find(string name)
        {
            return scene.Find(go => go.name == name);
        }

        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                HostLoop.behaviours.Add(behaviour);
                HostLoop.Send(behaviour, "Awake");
            }
            return component;
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.FindAll(c => c is T && c).ConvertAll(c => (T)c).ToArray();
        }

        internal void DestroyComponents()
        {
            scene.Remove(this);
            foreach (Component c in components.ToArray())
                Destroy(c);
        }
    }

    /// <summary>
    /// The stand-in's own part, not Unity's: the host's frame loop.
    /// </summary>
    public static class HostLoop
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wait;
        }

        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();

        // A yield of null waits for the next frame, WaitForSeconds for that much frame time, and a
        // WWW until its download has ended.
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
                Send(behaviour, "Update");
            foreach (Routine routine in routines.ToArray())
            {
                if (!routine.owner)
                {
                    routines.Remove(routine);
                    continue;
                }
                WWW www = routine.steps.Current as WWW;
                if (www != null && !www.isDone)
                    continue;
                if (routine.steps.Current is WaitForSeconds && (routine.wait -= deltaTime) > 0)
                    continue;
                Step(routine);
            }
        }

        internal static void Start(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            bool more = false;
            try
            {
                more = routine.steps.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
            if (wait != null)
                routine.wait = wait.seconds;
        }

        // Calls the engine message (Awake, Update, OnDestroy) where the script has it; as in Unity,
        // an exception is logged and the frame goes on.
        internal static void Send(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            try
            {
                if (method != null)
                    method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// A real HTTP GET through HttpClient, so the system proxy setting (HttpClient.DefaultProxy) applies.
    /// </summary>
    public class WWW : IDisposable
    {
        readonly HttpClient client = new HttpClient();
        readonly Task download;

        public WWW(string url)
        {
            text = "";
            download = Get(url);
        }

        async Task Get(string url)
        {
            try
            {
                using (HttpResponseMessage response = await client.GetAsync(url))
                {
                    response.EnsureSuccessStatusCode();
                    text = await response.Content.ReadAsStringAsync();
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public bool isDone
        {
            get { return download.IsCompleted; }
        }

        public string error { get; private set; }

        public string text { get; private set; }

        public void Dispose()
        {
            client.Dispose();
        }
    }

    public class Logger
    {
        public bool logEnabled = true;
    }

    public static class Debug
    {
        public static readonly Logger unityLogger = new Logger();

        public static void Log(object message)
        {
            Write("", message);
        }

        public static void LogWarning(object message)
        {
            Write("Warning: ", message);
        }

        public static void LogError(object message)
        {
            Write("Error: ", message);
        }

        static void Write(string level, object message)
        {
            if (unityLogger.logEnabled)
                Console.WriteLine(level + message);
        }
    }

    public static class Application
    {
        // Set by the engine in Unity; here the host may point it elsewhere.
        public static string dataPath = Path.Combine(AppContext.BaseDirectory, "Assets");

        public static string streamingAssetsPath
        {
            get { return Path.Combine(dataPath, "StreamingAssets"); }
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        internal static AudioClip FromOgg(string file)
        {
            using (VorbisReader reader = new VorbisReader(file))
            {
                return new AudioClip { name = Path.GetFileNameWithoutExtension(file), length = (float)reader.TotalTime.TotalSeconds };
            }
        }
    }

    public enum AudioRolloffMode
    {
        Logarithmic,
        Linear,
        Custom
    }

    /// <summary>
    /// Keeps its settings and plays in frame time: from Play (or the delay of PlayDelayed) for the
    /// clip's length, unless it loops, or until Stop.
    /// </summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool playOnAwake = true;
        public AudioRolloffMode rolloffMode;
        bool playing;
        float startTime;

        public bool isPlaying
        {
            get { return playing && Time.time >= startTime && (loop || Time.time < startTime + clip.length); }
        }

        public void Play()
        {
            PlayDelayed(0);
        }

        public void PlayDelayed(float delay)
        {
            playing = clip != null;
            startTime = Time.time + delay;
            if (playing)
                Debug.Log(string.Format("AudioSource {0}: plays {1} ({2:0.00} s) after {3:0.00} s", name, clip.name, clip.length, delay));
        }

        public void Stop()
        {
            playing = false;
        }
    }

    public static class Resources
    {
        // The resources here are sounds: <dataPath>/Resources/<path>.ogg.
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(Application.dataPath, "Resources", path + ".ogg");
            return File.Exists(file) ? AudioClip.FromOgg(file) as T : null;
        }
    }

    /// <summary>
    /// A bundle here is a sound file, and its one asset is that sound.
    /// </summary>
    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> loaded = new List<AssetBundle>();
        string file;

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
                return null;
            AssetBundle bundle = new AssetBundle { file = path, name = Path.GetFileName(path) };
            loaded.Add(bundle);
            return bundle;
        }

        public static IEnumerable<AssetBundle> GetAllLoadedAssetBundles()
        {
            return loaded.ToArray();
        }

        public Object LoadAsset(string name)
        {
            return AudioClip.FromOgg(file);
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            loaded.Remove(this);
        }
    }
}
