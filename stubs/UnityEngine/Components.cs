// Stands in for Unity's built-in components, which here only hold state: no art is drawn, no
// sound is heard and no physics is simulated (contacts come from the host). A sound, an animation
// trigger and particles print one line as they play. It is not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Art is a blank placeholder: a sprite is its name.
    /// </summary>
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class Animator : Behaviour
    {
        readonly HashSet<string> triggers = new HashSet<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            Console.WriteLine("Trigger " + this.name + " " + name);
        }

        /// <summary>
        /// A trigger that was set reads true.
        /// </summary>
        public bool GetBool(string name) => triggers.Contains(name);
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => Play(true);

        public void Play(bool withChildren)
        {
            isPlaying = true;
            Console.WriteLine("Particles " + name);
        }

        public void Pause() => isPlaying = false;
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public bool isPlaying { get; private set; }
        public void Play() => Sound(name);
        public void PlayOneShot(AudioClip clip) => Sound(clip.name);

        /// <summary>
        /// A muted source plays unheard: nothing is printed.
        /// </summary>
        void Sound(string heard)
        {
            isPlaying = true;
            if (!mute)
                Console.WriteLine("Sound " + heard);
        }
    }

    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        /// <summary>
        /// A unit mass: an impulse adds itself to the velocity, a force over the frame's time.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode) =>
            velocity = (Vector3)velocity + (Vector3)force * (mode == ForceMode2D.Impulse ? 1f : Time.deltaTime);
    }

    /// <summary>
    /// Covers a small box around its object.
    /// </summary>
    public class Collider2D : Behaviour
    {
        internal bool Holds(Vector2 point) =>
            Math.Abs(transform.position.x - point.x) <= 0.5f && Math.Abs(transform.position.y - point.y) <= 0.5f;
    }

    public class AreaEffector2D : Behaviour { }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform => collider?.transform;
    }

    public static class Physics2D
    {
        /// <summary>
        /// A zero direction is a point query: the active collider that holds the point, the one
        /// nearest the camera (lowest z) and, among equals, the last in the hierarchy.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            Collider2D hit = null;
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
                if (c.enabled && c.Holds(origin) && (hit is null || c.transform.position.z <= hit.transform.position.z))
                    hit = c;
            return new RaycastHit2D { collider = hit };
        }
    }

    /// <summary>
    /// Screen and world are the same here.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main { get; } = new Camera();
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Input
    {
        public static Vector3 mousePosition => EngineHost.mousePosition;
        public static bool GetMouseButtonDown(int button) => button == 0 && EngineHost.mouseDown;
    }
}
