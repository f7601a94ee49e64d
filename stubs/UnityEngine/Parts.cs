// Stand-in for Unity's plain components: they keep the values the scripts set and read, with no
// audio, rendering, particles, animation or physics engine behind them. Contacts come from the host.
// The camera maps screen points to the world and back as Unity's default perspective camera does.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public int playCount;
        public void Play() => playCount++;
    }

    // Perspective like Unity's default camera: a vertical field of view over the 1280 x 720 screen,
    // through the camera's position and rotation; a screen point's z is the depth along its forward.
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        // World units per pixel at a depth.
        float Unit(float depth) => 2 * depth * (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = Unit(p.z);
            return transform.position + transform.rotation * new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float unit = Unit(v.z);
            return new Vector3(v.x / unit + Screen.width / 2f, v.y / unit + Screen.height / 2f, v.z);
        }
    }

    public class Material
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 v) ? v : new Vector2(0, 0);
        public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material();
        public int sortingOrder;
    }

    public class MeshRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class Collider : Component { public bool enabled = true; }
    public class BoxCollider : Collider { }
    public class Collider2D : Behaviour { }
    public class CharacterJoint : Component { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public float mass = 1;
        public Vector3 velocity;
        // A force over one physics step of 0.02 s.
        public void AddForce(Vector3 force) => velocity += force * (0.02f / mass);
    }

    /// <summary>A contact, made by the host.</summary>
    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public Color color = new Color(1, 1, 1, 1);
        public float fillAmount { get => fill; set => fill = value < 0 ? 0 : value > 1 ? 1 : value; }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
        public bool SetDestination(Vector3 target) { destination = target; return true; }
    }
}

// Namespaces that the scripts name and use nothing of.
namespace UnityEngine.SceneManagement { }
namespace DG.Tweening { }
namespace Ultimate { }
