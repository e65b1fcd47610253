// A plain stand-in for the Unity engine, a host that can't be had here: scene objects and the
// components that src/ uses, with only the members it calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.destroyed = true;
            }
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name => gameObject.name;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) => Console.WriteLine(message);
    }

    public class Camera : Component
    {
        public static Camera main => PlayerLoop.Live<Camera>().FirstOrDefault();

        /// <summary>One screen unit is one world unit around the camera; the point's z is added to the camera's.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            Vector3 at = transform.position;
            return new Vector3(at.x + point.x, at.y + point.y, at.z + point.z);
        }
    }

    /// <summary>A 2D box of the given size around the transform's position.</summary>
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
    }

    /// <summary>A 3D box of the given size around the transform's position.</summary>
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    /// <summary>Writes what it shows in place of a screen.</summary>
    public class SpriteRenderer : Component
    {
        Sprite shown;

        public Sprite sprite
        {
            get => shown;
            set
            {
                shown = value;
                Console.WriteLine($"{name} shows {value?.name}");
            }
        }
    }

    /// <summary>Writes the name of each clip it plays in place of a speaker.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play() => PlayOneShot(clip);

        public void PlayOneShot(AudioClip clip) => Console.WriteLine($"play {clip?.name}");

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine($"play {clip?.name}");
    }

    /// <summary>A named blank placeholder for a sound.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    /// <summary>A named blank placeholder for a picture.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }
}
