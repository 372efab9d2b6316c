// Stands in for the Unity engine, which these machines lack: the frame loop, input, time, 2D physics,
// layers and levels. The host program registers the levels, sets the mouse and keys and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameLength = 0.02f;
        public static List<GameObject> objects = new List<GameObject>();
        public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
        internal static List<GameObject> destroyed = new List<GameObject>();
        internal static string nextLevel;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static GameObject pressed;
        static bool wasHeld;

        /// <summary>
        /// Takes the object and its children out of the scene: how a prefab is made, and how Destroy ends.
        /// </summary>
        public static void Remove(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                Remove(child.gameObject);
            }
        }

        public static void Run(float seconds)
        {
            for (int frame = 0; frame < Math.Round(seconds / frameLength); frame++)
            {
                Frame();
            }
        }

        /// <summary>
        /// One frame: Start, triggers, mouse, Update; then what was destroyed leaves the scene.
        /// </summary>
        public static void Frame()
        {
            Time.frameCount++;
            if (nextLevel != null)
            {
                objects.Clear();
                touching.Clear();
                pressed = null;
                Action build = levels[nextLevel];
                nextLevel = null;
                build();
            }
            List<GameObject> scene = new List<GameObject>(objects);
            foreach (GameObject go in scene)
            {
                foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (go.activeInHierarchy && !behaviour.started)
                    {
                        behaviour.started = true;
                        Send(behaviour, "Start");
                    }
                }
            }
            Triggers();
            Mouse();
            foreach (GameObject go in scene)
            {
                foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (behaviour.started)
                    {
                        Send(behaviour, "Update");
                    }
                }
            }
            foreach (GameObject go in destroyed)
            {
                Remove(go);
            }
            destroyed.Clear();
            Input.keyPressed = KeyCode.None;
        }

        internal static List<Collider2D> Colliders()
        {
            return objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Collider2D>()).Where(c => c != null).ToList();
        }

        static void Triggers()
        {
            List<Collider2D> colliders = Colliders();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (colliders[i].Covers(colliders[j].transform.position, colliders[j].size))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in now.Except(touching).ToList())
            {
                SendAll(a.gameObject, "OnTriggerEnter2D", b);
                SendAll(b.gameObject, "OnTriggerEnter2D", a);
            }
            foreach ((Collider2D a, Collider2D b) in touching.Except(now).ToList())
            {
                SendAll(a.gameObject, "OnTriggerExit2D", b);
                SendAll(b.gameObject, "OnTriggerExit2D", a);
            }
            touching = now;
        }

        /// <summary>
        /// A press goes to the newest collider under the pointer, which then gets the drags and the release.
        /// </summary>
        static void Mouse()
        {
            if (Input.mouseHeld && !wasHeld)
            {
                Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Collider2D hit = Colliders().FindLast(c => c.Covers(point, new Vector2(0, 0)));
                pressed = hit == null ? null : hit.gameObject;
                if (pressed != null)
                {
                    SendAll(pressed, "OnMouseDown");
                }
            }
            wasHeld = Input.mouseHeld;
            if (pressed != null && Input.mouseHeld)
            {
                SendAll(pressed, "OnMouseDrag");
            }
            else if (pressed != null)
            {
                SendAll(pressed, "OnMouseUp");
                pressed = null;
            }
        }

        static void SendAll(GameObject go, string message, params object[] args)
        {
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray())
            {
                Send(behaviour, message, args);
            }
        }

        /// <summary>
        /// Messages reach private methods too, and only objects that are active.
        /// </summary>
        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && behaviour.gameObject.activeInHierarchy)
            {
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        /// <summary>
        /// Set by the host while the button is held.
        /// </summary>
        public static bool mouseHeld;
        /// <summary>
        /// Set by the host for the frame in which the key goes down.
        /// </summary>
        public static KeyCode keyPressed;

        public static bool GetKeyDown(KeyCode key)
        {
            return key == keyPressed;
        }
    }

    public enum KeyCode
    {
        None,
        Space,
        P
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static int frameCount;

        public static float deltaTime
        {
            get { return Engine.frameLength * timeScale; }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider != null;
        }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            RaycastHit2D hit = new RaycastHit2D();
            hit.collider = Engine.Colliders().Find(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.Crosses(start, end));
            return hit;
        }
    }

    public struct LayerMask
    {
        static Dictionary<string, int> layers = new Dictionary<string, int>();

        /// <summary>
        /// A name gets its own layer the first time it is asked for.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            int layer;
            if (!layers.TryGetValue(layerName, out layer))
            {
                layer = layers[layerName] = 8 + layers.Count;
            }
            return layer;
        }
    }

    public static class Application
    {
        /// <summary>
        /// The next frame begins in the level registered under this name, the current scene gone.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.nextLevel = name;
        }
    }
}
