// Stand-in for the Unity engine's components (physics, animation, audio, camera, rendering,
// particles): plain holders of what the scripts set; no motion, sound or drawing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    // A box of the given size around its transform's position.
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        public Rigidbody2D attachedRigidbody
        {
            get
            {
                Rigidbody2D body = null;
                for (Transform t = transform; t != null && body == null; t = t.parent) body = t.GetComponent<Rigidbody2D>();
                return body;
            }
        }

        internal float Distance(Vector2 point)
        {
            Vector3 p = transform.position;
            float dx = System.Math.Max(System.Math.Abs(point.x - p.x) - size.x / 2, 0);
            float dy = System.Math.Max(System.Math.Abs(point.y - p.y) - size.y / 2, 0);
            return Mathf.Sqrt(dx * dx + dy * dy);
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
        internal Collision2D(Collider2D other) { gameObject = other.attachedRigidbody != null ? other.attachedRigidbody.gameObject : other.gameObject; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics2D
    {
        static IEnumerable<Collider2D> Colliders()
        {
            foreach (GameObject go in Engine.Objects())
            {
                Collider2D c = go.GetComponent<Collider2D>();
                if (c != null && go.activeInHierarchy) yield return c;
            }
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // The direction is ignored: this stub returns the first active collider whose box
            // contains the origin. Unity casts a ray along the direction.
            foreach (Collider2D c in Colliders()) if (c.Distance(origin) == 0) return new RaycastHit2D { collider = c };
            return new RaycastHit2D();
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            foreach (Collider2D c in Colliders())
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Distance(point) <= radius) return c;
            return null;
        }
    }

    public class Animator : Component
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void Stop() { }
    }

    public class Animation : Component { }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public float pitch = 1, volume = 1;
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public class Camera : Component
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.Objects())
                    if (go.activeInHierarchy && go.CompareTag("MainCamera")) return go.GetComponent<Camera>();
                return null;
            }
        }

        /// <summary>
        /// Returns the point unchanged. Unity maps screen coordinates to world space through the
        /// camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color;
    }

    public class Sprite : Object { }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
        public float maxEnergy;
    }
}
