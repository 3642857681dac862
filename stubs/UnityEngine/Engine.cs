// Stand-in for the Unity engine, not Unity itself. Engine is the host's side of it, which Unity
// has no public form of: the host steps frames, holds keys and reads what the game asked for
// (a scene, a quit, a web page). The rest are Unity's static services as the scripts call them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        internal static readonly List<(Object obj, float time)> s_destroys = new List<(Object, float)>();
        internal static bool s_started;
        internal static float s_realTime;
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        public static object sceneAsked;
        public static bool quitAsked;
        public static string urlOpened;

        /// <summary>Forgets every object, the time, the keys, the saved prefs and the records.</summary>
        public static void Reset()
        {
            s_objects.Clear();
            s_destroys.Clear();
            s_started = false;
            s_realTime = Time.time = Time.deltaTime = 0f;
            Time.timeScale = 1f;
            keysHeld.Clear();
            PlayerPrefs.s_ints.Clear();
            Input.backButtonLeavesApp = quitAsked = false;
            sceneAsked = urlOpened = null;
        }

        /// <summary>
        /// One frame of the given length: the scripts that are new wake (Awake, OnEnable), start and
        /// update; then the invokes, coroutines and delayed destroys that are due run.
        /// </summary>
        public static void Step(float seconds)
        {
            s_started = true;
            s_realTime += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour s in Scripts().Where(s => !s.m_awake && s.gameObject.activeSelf))
            {
                s.Wake();
            }
            foreach (MonoBehaviour s in Scripts().Where(s => s.Running && !s.m_started))
            {
                s.m_started = true;
                s.Call("Start");
            }
            foreach (MonoBehaviour s in Scripts().Where(s => s.Running && s.m_started))
            {
                s.Call("Update");
            }
            foreach (MonoBehaviour s in Scripts())
            {
                s.RunDue();
            }
            foreach (var d in s_destroys.Where(d => d.time <= Time.time).ToArray())
            {
                s_destroys.Remove(d);
                d.obj.DestroyNow();
            }
        }

        static MonoBehaviour[] Scripts()
        {
            return s_objects.ToArray().SelectMany(g => g.Scripts).ToArray();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum KeyCode
    {
        Space,
        Escape
    }

    public static class Input
    {
        public static bool backButtonLeavesApp;

        public static bool GetKey(KeyCode key)
        {
            return Engine.keysHeld.Contains(key);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quitAsked = true;
        }

        public static void OpenURL(string url)
        {
            Engine.urlOpened = url;
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> s_ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return s_ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            s_ints[key] = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class HideInInspector : Attribute { }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Records the scene asked for; the host reads it from Engine.sceneAsked.</summary>
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.sceneAsked = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            Engine.sceneAsked = sceneName;
        }

        public static void LoadSceneAsync(int sceneBuildIndex)
        {
            Engine.sceneAsked = sceneBuildIndex;
        }
    }
}
