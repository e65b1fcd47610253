// A plain stand-in for the Unity engine, a host that can't be had here: the player loop that the
// host calls once a frame. Messages reach the scripts' methods by name, as Unity sends them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        static HashSet<(Component, Component)> touching2D = new HashSet<(Component, Component)>();
        static HashSet<(Component, Component)> touching3D = new HashSet<(Component, Component)>();

        internal static IEnumerable<T> Live<T>() => GameObject.all.SelectMany(g => g.components).OfType<T>();

        /// <summary>Unloads every object, as a scene change does. Static fields stay.</summary>
        public static void Clear()
        {
            GameObject.all.Clear();
            touching2D.Clear();
            touching3D.Clear();
            SceneManager.loading = null;
        }

        /// <summary>Runs one frame and returns the name of the scene loaded in it, or null.</summary>
        public static string RunFrame()
        {
            List<MonoBehaviour> behaviours = Live<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start", null);
            }
            // Unlike Unity, which also needs a Rigidbody2D and a trigger collider in the pair and
            // sends OnTriggerEnter2D on first contact, this stub pairs any two overlapping
            // Collider2D boxes and sends only Exit and Stay. The infinite depth makes z
            // irrelevant.
            HashSet<(Component, Component)> now2D = Touching<Collider2D>(c => new Vector3(c.size.x, c.size.y, float.PositiveInfinity));
            foreach ((Component a, Component b) in touching2D.Except(now2D))
            {
                SendBoth(a, b, "OnTriggerExit2D");
            }
            foreach ((Component a, Component b) in now2D)
            {
                SendBoth(a, b, "OnTriggerStay2D");
            }
            touching2D = now2D;
            // Only OnTriggerEnter is sent for 3D boxes, unlike Unity, which also sends
            // OnTriggerStay and OnTriggerExit.
            HashSet<(Component, Component)> now3D = Touching<Collider>(c => c.size);
            foreach ((Component a, Component b) in now3D.Except(touching3D))
            {
                SendBoth(a, b, "OnTriggerEnter");
            }
            touching3D = now3D;
            foreach (MonoBehaviour behaviour in behaviours)
            {
                Send(behaviour, "Update", null);
            }
            GameObject.all.RemoveAll(g => g.destroyed);
            Input.buttonPressed = Input.buttonReleased = false;
            Input.keysPressed.Clear();
            string scene = SceneManager.loading;
            SceneManager.loading = null;
            return scene;
        }

        static HashSet<(Component, Component)> Touching<T>(Func<T, Vector3> size) where T : Component
        {
            List<T> colliders = Live<T>().ToList();
            HashSet<(Component, Component)> pairs = new HashSet<(Component, Component)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Vector3 a = colliders[i].transform.position, b = colliders[j].transform.position;
                    Vector3 sa = size(colliders[i]), sb = size(colliders[j]);
                    if (colliders[i].gameObject != colliders[j].gameObject && Math.Abs(a.x - b.x) * 2 < sa.x + sb.x
                        && Math.Abs(a.y - b.y) * 2 < sa.y + sb.y && Math.Abs(a.z - b.z) * 2 < sa.z + sb.z)
                    {
                        pairs.Add((colliders[i], colliders[j]));
                    }
                }
            }
            return pairs;
        }

        /// <summary>The scripts on each collider's object get the other collider.</summary>
        static void SendBoth(Component a, Component b, string message)
        {
            foreach ((Component self, Component other) in new[] { (a, b), (b, a) })
            {
                foreach (MonoBehaviour behaviour in self.gameObject.GetComponents<MonoBehaviour>())
                {
                    Send(behaviour, message, other);
                }
            }
        }

        static void Send(MonoBehaviour behaviour, string message, Component other)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new object[] { other });
        }
    }
}
