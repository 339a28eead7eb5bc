// Stand-in for the Unity engine (not Unity itself): the scene objects and components the game's
// scripts use, behaving as the engine does where the scripts rely on it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal virtual bool Alive { get { return !destroyed; } }

        static bool IsNull(Object o) { return (object)o == null || !o.Alive; }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object o) { return ReferenceEquals(this, o); }

        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public readonly Renderer renderer;
        public readonly Collider collider;
        public readonly Animation animation;
        public readonly AudioSource audio;

        /// <summary>
        /// Every object here also gets a Renderer, Collider, Animation and AudioSource besides its
        /// Transform. In Unity a new GameObject has only a Transform, so GetComponent for the
        /// others gives null there.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            renderer = AddComponent<Renderer>();
            collider = AddComponent<Collider>();
            animation = AddComponent<Animation>();
            audio = AddComponent<AudioSource>();
            renderer.material = new Material { name = name };
            Engine.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                if (c.GetType().Name == type) return c;
            return null;
        }

        public static GameObject Find(string name)
        {
            return Engine.Find(name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        internal override bool Alive { get { return !destroyed && (object)gameObject != null && gameObject.Alive; } }

        public override string name { get { return gameObject.name; } }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Collider collider { get { return gameObject.collider; } }
        public Animation animation { get { return gameObject.animation; } }
        public AudioSource audio { get { return gameObject.audio; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Renderer : Component
    {
        Material current;
        bool instanced;
        public bool enabled = true;

        /// <summary>Reading gives this renderer its own copy, "name (Instance)", as the engine does.</summary>
        public Material material
        {
            get
            {
                if (current != null && !instanced)
                {
                    current = new Material(current) { name = current.name + " (Instance)" };
                    instanced = true;
                }
                return current;
            }
            set { current = value; instanced = false; }
        }

        internal Material shown { get { return current; } }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Animation : Behaviour
    {
        /// <summary>
        /// Nothing plays here and the result is always true. Unity returns false when there is no
        /// clip to play.
        /// </summary>
        public bool Play() { return true; }

        public bool Play(string animation) { return true; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        public void Stop() { }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            if (clip != null) Engine.Print("sound: " + clip.name + (AudioListener.volume == 0f ? " (muted)" : ""));
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission;
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return Engine.FindComponent<Camera>(); } }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;

        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            mainTexture = source.mainTexture;
            color = source.color;
        }
    }

    public class Texture : Object { }

    public class AudioClip : Object { }
}
