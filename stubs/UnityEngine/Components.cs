// Stand-in for the game engine (Unity): plain data holders where the engine would render, simulate
// or play sound: Renderer, Material, Camera, Rigidbody, ConfigurableJoint, Animator, Collider,
// BoxCollider, Collision, AudioSource (Play and Stop print one line naming the source), Sprite.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, Vector2> m_offsets = new Dictionary<string, Vector2>();
        readonly Dictionary<string, Color> m_colors = new Dictionary<string, Color>();

        public Material(string name) { this.name = name; }

        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }

        public void SetTextureOffset(string property, Vector2 offset) { m_offsets[property] = offset; }

        Vector2 GetTextureOffset(string property) { Vector2 v; return m_offsets.TryGetValue(property, out v) ? v : Vector2.zero; }

        public void SetColor(string property, Color color) { m_colors[property] = color; }
    }

    public class Renderer : Component
    {
        Material[] m_materials;

        /// <summary>
        /// The getter hands out the stored array, so setting an element changes the renderer's
        /// materials, unlike Unity, which returns a copy that must be assigned back.
        /// </summary>
        public Material[] materials
        {
            get { return m_materials ?? (m_materials = new[] { new Material(name) }); }
            set { m_materials = value; }
        }

        public Material material { get { return materials[0]; } }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.LiveObjects())
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled && go.activeInHierarchy && go.CompareTag("MainCamera")) return c;
                }
                return null;
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public bool useGravity { get; set; } = true;
    }

    public enum ConfigurableJointMotion { Locked, Limited, Free }

    public class ConfigurableJoint : Component
    {
        public ConfigurableJointMotion angularXMotion { get; set; } = ConfigurableJointMotion.Limited;
        public ConfigurableJointMotion angularYMotion { get; set; } = ConfigurableJointMotion.Limited;
    }

    public class Animator : Behaviour { }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        internal virtual bool Contains(Vector3 point)
        {
            Vector3 d = point - transform.position;
            return System.Math.Abs(d.x) <= 0.5f && System.Math.Abs(d.y) <= 0.5f && System.Math.Abs(d.z) <= 0.5f;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;

        /// <summary>
        /// The box here is axis-aligned around the position and ignores rotation, scale and center,
        /// unlike Unity's physics.
        /// </summary>
        internal override bool Contains(Vector3 point)
        {
            Vector3 d = point - transform.position;
            return System.Math.Abs(d.x) <= size.x / 2 && System.Math.Abs(d.y) <= size.y / 2 && System.Math.Abs(d.z) <= size.z / 2;
        }
    }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; private set; }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// isPlaying stays true until Stop, unlike Unity, where it turns false once a non-looping
        /// clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; System.Console.WriteLine("[sound] " + name + " plays"); }

        public void Stop() { isPlaying = false; System.Console.WriteLine("[sound] " + name + " stops"); }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }
}
