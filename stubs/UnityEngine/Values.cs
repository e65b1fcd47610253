// A plain stand-in for the Unity engine, a host that can't be had here: values, input and the
// static services that src/ uses, with only the members it calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public enum KeyCode
    {
        Space,
        Escape,
    }

    /// <summary>The host sets the pointer, the left button's edges and the keys pressed this frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool buttonPressed;
        public static bool buttonReleased;
        public static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();

        public static bool GetMouseButtonDown(int button) => button == 0 && buttonPressed;
        public static bool GetMouseButtonUp(int button) => button == 0 && buttonReleased;
        public static bool GetKey(KeyCode key) => keysPressed.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keysPressed.Contains(key);
        public static bool GetKeyDown(string name) => name == "mouse 0" && buttonPressed;
        public static bool GetKeyUp(string name) => name == "mouse 0" && buttonReleased;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapPointAll(Vector2 point) =>
            PlayerLoop.Live<Collider2D>().Where(c => Math.Abs(point.x - c.transform.position.x) * 2 <= c.size.x
                && Math.Abs(point.y - c.transform.position.y) * 2 <= c.size.y).ToArray();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static string loading;

        /// <summary>Takes effect at the end of the frame, when the name is handed to the host.</summary>
        public static void LoadScene(string sceneName)
        {
            Console.WriteLine($"LoadScene {sceneName}");
            loading = sceneName;
        }
    }
}
