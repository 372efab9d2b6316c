// Stands in for the Unity engine, which these machines lack: sprites, animator, text, 2D colliders and
// the camera, whose Render prints what it sees in place of the renderer.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A blank placeholder with a name.
    /// </summary>
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
        public bool enabled = true;
    }

    public class Animator : Component
    {
        /// <summary>
        /// The clip now playing.
        /// </summary>
        public string clip;

        public void Play(string stateName)
        {
            clip = stateName;
        }
    }

    public class GUIText : Component
    {
        public string text;
    }

    /// <summary>
    /// A box of the given size centred on its transform; every collider acts as a trigger.
    /// </summary>
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);

        /// <summary>
        /// True when a box of the given size centred on point overlaps this one.
        /// </summary>
        internal bool Covers(Vector3 point, Vector2 margin)
        {
            Vector3 d = point - transform.position;
            return Math.Abs(d.x) < (size.x + margin.x) / 2 && Math.Abs(d.y) < (size.y + margin.y) / 2;
        }

        internal bool Crosses(Vector2 start, Vector2 end)
        {
            float enter = 0, exit = 1;
            float[] from = { start.x - transform.position.x, start.y - transform.position.y };
            float[] along = { end.x - start.x, end.y - start.y };
            float[] half = { size.x / 2, size.y / 2 };
            for (int axis = 0; axis < 2; axis++)
            {
                if (along[axis] == 0)
                {
                    if (Math.Abs(from[axis]) > half[axis])
                    {
                        return false;
                    }
                    continue;
                }
                float near = (-half[axis] - from[axis]) / along[axis];
                float far = (half[axis] - from[axis]) / along[axis];
                enter = Math.Max(enter, Math.Min(near, far));
                exit = Math.Min(exit, Math.Max(near, far));
            }
            return enter <= exit;
        }
    }

    public class Camera : Component
    {
        public static Camera main
        {
            get
            {
                GameObject found = Engine.objects.Find(go => go.activeInHierarchy && go.GetComponent<Camera>() != null);
                return found == null ? null : found.GetComponent<Camera>();
            }
        }

        /// <summary>
        /// A screen point is a world point seen from the camera's position, one unit a pixel.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position + transform.position;
        }

        /// <summary>
        /// Prints a line for each visible sprite and one for each text.
        /// </summary>
        public void Render()
        {
            foreach (GameObject go in Engine.objects)
            {
                SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
                GUIText text = go.GetComponent<GUIText>();
                if (go.activeInHierarchy && renderer != null && renderer.enabled && renderer.sprite != null)
                {
                    Console.WriteLine(go.name + " at " + go.transform.position + " scale " + go.transform.localScale + " sprite " + renderer.sprite.name + " " + renderer.color);
                }
                if (go.activeInHierarchy && text != null)
                {
                    Console.WriteLine(go.name + " text " + text.text);
                }
            }
        }
    }
}
