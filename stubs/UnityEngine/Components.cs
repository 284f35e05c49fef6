// A plain stand-in for the Unity engine: physics, rendering, camera, animation, sound and assets.
// Nothing is drawn or heard; each keeps the state the scripts set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Velocity moves the position each frame; AddForce changes the velocity. No gravity, no collision response.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        public void AddForce(Vector2 force) { velocity += force * (Time.deltaTime / mass); }
    }

    public class Collider2D : Behaviour
    {
        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            if (this is CircleCollider2D c1 && other is CircleCollider2D c2)
                return Vector3.Distance(new Vector3(a.x, a.y), new Vector3(b.x, b.y)) < c1.WorldRadius + c2.WorldRadius;
            if (this is BoxCollider2D b1 && other is BoxCollider2D b2)
            {
                Vector2 h1 = b1.WorldHalf, h2 = b2.WorldHalf;
                return Math.Abs(a.x - b.x) < h1.x + h2.x && Math.Abs(a.y - b.y) < h1.y + h2.y;
            }
            if (this is BoxCollider2D) return other.Overlaps(this);
            var circle = (CircleCollider2D)this;
            var box = (BoxCollider2D)other;
            Vector2 h = box.WorldHalf;
            float dx = Math.Max(Math.Abs(a.x - b.x) - h.x, 0), dy = Math.Max(Math.Abs(a.y - b.y) - h.y, 0);
            return dx * dx + dy * dy < circle.WorldRadius * circle.WorldRadius;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal float WorldRadius
        {
            get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal Vector2 WorldHalf
        {
            get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); }
        }
    }

    public class Renderer : Component
    {
        /// <summary>True while the object is inside the main camera's view.</summary>
        public bool isVisible
        {
            get
            {
                Camera cam = Camera.main;
                if (cam == null) return false;
                Vector3 d = transform.position - cam.transform.position;
                float h = cam.orthographicSize;
                return Math.Abs(d.y) <= h && Math.Abs(d.x) <= h * Camera.aspect;
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        internal const float aspect = 16f / 9f;
        const float screenWidth = 1920, screenHeight = 1080;
        public float orthographicSize = 5;

        /// <summary>The camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { GameObject go = GameObject.FindWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); }
        }

        /// <summary>Pixels of a 1920 x 1080 screen to the world; z is the distance from the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float h = orthographicSize;
            return new Vector3(c.x + (p.x / screenWidth * 2 - 1) * h * aspect, c.y + (p.y / screenHeight * 2 - 1) * h, c.z + p.z);
        }
    }

    /// <summary>Keeps the triggers set; GetBool tells whether one was set.</summary>
    public class Animator : Behaviour
    {
        public float speed = 1;
        readonly HashSet<string> triggers = new HashSet<string>();

        public void SetTrigger(string name) { triggers.Add(name); }
        public bool GetBool(string name) { return triggers.Contains(name); }
    }

    /// <summary>playCount counts Play and PlayOneShot, for the host to hear.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        public int playCount;

        public void Play() { isPlaying = true; playCount++; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { playCount++; }
    }

    public class ScriptableObject : Object { }
    public class Sprite : Object { }
    public class Mesh : Object { }
    public class AudioClip : Object { }
    public class Font : Object { }

    public static class Resources
    {
        /// <summary>Returns a blank asset of the type.</summary>
        public static Object GetBuiltinResource(Type type, string path)
        {
            var o = (Object)Activator.CreateInstance(type);
            o.name = path;
            return o;
        }
    }
}
