// Plain stand-in for the Unity engine, not the engine: scene objects and their components, with
// only the members that the game's scripts, the example and the tests call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Clones a prefab into the scene as "X(Clone)"; null throws, as in the engine.</summary>
        public static Object Instantiate(Object original)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            // Unity copies the original with its components and children, but this stub makes an
            // empty object named after it.
            GameObject clone = new GameObject(original.name + "(Clone)");
            Engine.Log(clone.name + " shown");
            return clone;
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            foreach (GameObject gameObject in Engine.Objects)
            {
                if (gameObject.activeInHierarchy && gameObject.GetComponent<T>() != null)
                {
                    return gameObject.GetComponent<T>();
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string can be set as the tag here, while Unity throws for a tag that is not defined.
        /// </summary>
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        /// <summary>A new object joins the current scene.</summary>
        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene)
            {
                Engine.Objects.Add(this);
            }
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == active)
            {
                return;
            }
            active = value;
            Engine.Log(name + (value ? " shown" : " hidden"));
            if (activeInHierarchy)
            {
                Engine.Awaken(this);
            }
        }

        /// <summary>
        /// This stub never calls Awake on the added component, while Unity calls it at once when
        /// the object is active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Inactive children are searched too here, while Unity's overload without arguments skips
        /// inactive objects.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.children.Count; i++)
            {
                found = transform.children[i].gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        /// <summary>Finds active objects only, as the engine does.</summary>
        public static GameObject Find(string name)
        {
            return Engine.Objects.Find(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
            }
        }
    }

    public class Behaviour : Component
    {
        public virtual bool enabled { get; set; } = true;
    }

    /// <summary>The engine calls Awake, Start, Update and the other callbacks by name.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class Collider : Component
    {
    }

    public class Rigidbody : Component
    {
        bool kinematic;

        public bool isKinematic
        {
            get => kinematic;
            set
            {
                kinematic = value;
                Engine.Log(gameObject.name + (value ? " kinematic" : " not kinematic"));
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.Log(gameObject.name + " playing");
        }

        public void Stop()
        {
            isPlaying = false;
            Engine.Log(gameObject.name + " stopped");
        }
    }

    public class Sprite : Object
    {
    }
}
