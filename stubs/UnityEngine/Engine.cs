// Plain stand-in for the Unity engine, not the engine: the scene life cycle that a host (the
// example, the tests) drives frame by frame, and the engine's static services that the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side: scenes in build order, scene loads, frames and presses.</summary>
    public static class Engine
    {
        public static readonly List<(string name, Action build)> Scenes = new List<(string name, Action build)>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static bool HasQuit;
        internal static int loaded;
        internal static int pending = -1;
        static bool building;

        /// <summary>Prints what a player would see or hear change; building a scene shows nothing yet.</summary>
        internal static void Log(string line)
        {
            if (!building)
            {
                Console.WriteLine(line);
            }
        }

        /// <summary>Drops the old objects, builds the scene and wakes its active objects.</summary>
        public static void Load(string scene)
        {
            int index = Scenes.FindIndex(s => s.name == scene);
            Objects.Clear();
            loaded = index;
            building = true;
            try
            {
                Scenes[index].build();
            }
            finally
            {
                building = false;
            }
            Log(scene + " loaded");
            foreach (GameObject gameObject in Objects.ToList())
            {
                if (gameObject.transform.parent == null && gameObject.activeSelf)
                {
                    Awaken(gameObject);
                }
            }
        }

        /// <summary>
        /// One frame: Start on active behaviours that have not started, Update on active ones, then a
        /// pending scene load, whose first frame follows at once.
        /// </summary>
        public static void Frame(KeyCode key = KeyCode.None)
        {
            Input.down = key;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    Call(behaviour, "Update");
                }
            }
            Input.down = KeyCode.None;
            if (pending >= 0)
            {
                int level = pending;
                pending = -1;
                Load(Scenes[level].name);
                Frame();
            }
        }

        /// <summary>Finds an object of the scene by name, even while hidden.</summary>
        public static GameObject Named(string name)
        {
            return Objects.Find(o => o.name == name);
        }

        /// <summary>Calls the method on each behaviour of the object that has it; false when none has.</summary>
        public static bool Send(GameObject target, string method, params object[] args)
        {
            bool found = false;
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
            {
                found |= Call(behaviour, method, args);
            }
            return found;
        }

        internal static void Awaken(GameObject gameObject)
        {
            if (building)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
            }
            foreach (Transform child in gameObject.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    Awaken(child.gameObject);
                }
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>An exception in a callback is printed and the frame goes on, as in the engine.</summary>
        static bool Call(MonoBehaviour behaviour, string method, object[] args = null)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null)
            {
                return false;
            }
            try
            {
                info.Invoke(behaviour, args);
            }
            catch (Exception e)
            {
                Exception cause = e.InnerException ?? e;
                Console.WriteLine(cause.GetType().Name + ": " + cause.Message);
            }
            return true;
        }
    }

    public static class Application
    {
        public static int loadedLevel => Engine.loaded;

        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            Engine.pending = Engine.Scenes.FindIndex(s => s.name == name);
        }

        public static void LoadLevel(int index)
        {
            Engine.pending = index;
        }

        public static void Quit()
        {
            Engine.HasQuit = true;
            Engine.Log("quit");
        }

        public static void OpenURL(string url)
        {
            Engine.Log("open " + url);
        }
    }

    public static class Time
    {
        static float scale = 1;

        public static float timeScale
        {
            get => scale;
            set
            {
                scale = value;
                Engine.Log("time scale " + value);
            }
        }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        internal static KeyCode down;

        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == down;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class QualitySettings
    {
        static int level;

        public static void SetQualityLevel(int index)
        {
            level = index;
            Engine.Log("quality level " + index);
        }

        public static int GetQualityLevel() => level;
    }

    /// <summary>Reads Resources/ in the build output: a PNG is a Sprite, another file a prefab.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file + ".png"))
            {
                return new Sprite { name = Path.GetFileName(path) };
            }
            if (File.Exists(file + ".prefab"))
            {
                return new GameObject(Path.GetFileName(path), false);
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }
}
