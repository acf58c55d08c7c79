// A plain stand-in for the Unity engine, not Unity itself: the built-in components and assets
// that src/ calls. Colliders are boxes of `size` centred on their object; no renderer draws.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
        public Vector3 size = new Vector3(1, 1, 1);
        public Bounds bounds => new Bounds(transform.position, size);
    }

    public class CharacterController : Collider
    {
        public void Move(Vector3 motion) => transform.position += motion;
    }

    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
    }

    public class AudioClip : Object { }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { }
    }

    public class GUISkin : Object { }

    public class Material : Object
    {
        public Texture2D mainTexture;
    }

    public class MeshRenderer : Component
    {
        Material shared;
        bool own;

        // Like the engine, the first read makes this renderer its own copy of the material.
        public Material material
        {
            get
            {
                if (!own)
                    shared = new Material { name = shared?.name, mainTexture = shared?.mainTexture };
                own = true;
                return shared;
            }
            set { shared = value; own = false; }
        }

        internal Texture2D texture => shared?.mainTexture;
    }

    public class ParticleSystem : Component
    {
        public float duration = 1f;
        float startTime;

        internal override void Awake() => startTime = Time.time;

        public bool IsAlive() => Time.time < startTime + duration;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;

        // The speaker: each sound is printed by name.
        public void Play() => Host.Say("sound: " + clip?.name + (loop ? " (loop)" : string.Empty));

        public void PlayOneShot(AudioClip oneShot)
        {
            if (oneShot is null)
                Debug.LogError("PlayOneShot was called with a null AudioClip.");
            else
                Host.Say("sound: " + oneShot.name);
        }
    }

    public class Camera : Component
    {
        public float orthographicSize = 5f;

        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        // Orthographic: the screen spans 2 * orthographicSize vertically around the camera.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float h = orthographicSize, w = h * Screen.width / Screen.height;
            Vector3 local = new Vector3((p.x / Screen.width * 2f - 1f) * w, (p.y / Screen.height * 2f - 1f) * h, p.z);
            return transform.position + transform.rotation * local;
        }
    }
}
