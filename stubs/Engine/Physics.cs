// Stand-in for the Unity engine's colliders, character controller, raycasts, renderers and cameras:
// every shape is the box that the transform and a size set by the scene make.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = Vector3.one;

        public Bounds bounds
        {
            get
            {
                Vector3 s = Vector3.Scale(size, transform.lossyScale);
                return new Bounds(transform.position + center, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
            }
        }

        internal static IEnumerable<Collider> Live()
        {
            return Engine.Active<Collider>().Where(c => c.enabled && !c.destroyed);
        }
    }

    public class BoxCollider : Collider
    {
    }

    public class MeshCollider : Collider
    {
        public bool convex;
    }

    public class ControllerColliderHit
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    /// <summary>
    /// Moves by the motion; landing on top of a solid box stops the fall and grounds it. Entering and
    /// leaving trigger boxes call OnTriggerEnter and OnTriggerExit on the moving object.
    /// </summary>
    public class CharacterController : Collider
    {
        HashSet<Collider> inside = new HashSet<Collider>();

        public bool isGrounded { get; private set; }

        /// <summary>
        /// Only landing on top of a solid box stops the motion in this stub, unlike Unity, which
        /// also blocks sideways and upward moves against colliders and returns collision flags.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Bounds before = bounds;
            transform.position += motion;
            isGrounded = false;
            foreach (Collider c in Live().Where(c => !c.isTrigger && c.gameObject != gameObject).ToList())
            {
                Bounds b = c.bounds, now = bounds;
                if (motion.y <= 0 && before.min.y >= b.max.y - 0.01f && now.min.y < b.max.y
                    && now.min.x < b.max.x && now.max.x > b.min.x)
                {
                    transform.position += new Vector3(0, b.max.y - now.min.y, 0);
                    isGrounded = true;
                    gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = c });
                }
            }
            HashSet<Collider> touching = new HashSet<Collider>(Live().Where(c => c.isTrigger && c.gameObject != gameObject && c.bounds.Intersects(bounds)));
            foreach (Collider c in touching.Where(c => !inside.Contains(c)).ToList())
                gameObject.SendMessage("OnTriggerEnter", c);
            foreach (Collider c in inside.Where(c => !touching.Contains(c) && !c.destroyed).ToList())
                gameObject.SendMessage("OnTriggerExit", c);
            inside = touching;
        }

        internal override void OnCloned()
        {
            inside = new HashSet<Collider>();
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        /// <summary>The nearest enabled collider box on the ray.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Collider.Live())
            {
                float d;
                if (Hit(ray, c.bounds, out d) && d < hitInfo.distance)
                    hitInfo = new RaycastHit { collider = c, distance = d };
            }
            return hitInfo.collider != null;
        }

        static bool Hit(Ray ray, Bounds b, out float distance)
        {
            // Because near starts at 0, a ray that starts inside a box hits it at distance 0,
            // unlike Unity, where a ray does not detect a collider it starts inside.
            float near = 0, far = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1e-6f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i])
                        return false;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = System.Math.Max(near, System.Math.Min(t1, t2));
                far = System.Math.Min(far, System.Math.Max(t1, t2));
            }
            distance = near;
            return near <= far;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Vector3 size = Vector3.one;

        public Bounds bounds { get { return new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale)); } }
    }

    public class SpriteRenderer : Renderer
    {
        Sprite shownSprite;

        /// <summary>A sprite set shows as its name.</summary>
        public Sprite sprite
        {
            get { return shownSprite; }
            set
            {
                shownSprite = value;
                if (value != null)
                    Engine.Report(name + " shows " + (value.name ?? "a picture"));
            }
        }
    }

    public class TrailRenderer : Renderer
    {
    }

    /// <summary>An orthographic camera looking along +z; Camera.main is the one tagged MainCamera.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public int pixelWidth = 1280;
        public int pixelHeight = 720;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000;
        public RenderTexture targetTexture;

        public static Camera main
        {
            get { return Engine.Active<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
        }

        public float aspect { get { return pixelWidth / (float)pixelHeight; } }

        /// <summary>
        /// Nothing is drawn in this stub, unlike Unity, which renders the camera's view into its
        /// target texture.
        /// </summary>
        public void Render()
        {
        }

        /// <summary>
        /// Every ray here runs straight along +z from the camera's depth, as for an orthographic
        /// camera, unlike Unity, where a perspective camera's rays spread out through the screen
        /// point.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 p = transform.position;
            float x = p.x + (position.x / pixelWidth - 0.5f) * 2 * orthographicSize * aspect;
            float y = p.y + (position.y / pixelHeight - 0.5f) * 2 * orthographicSize;
            return new Ray(new Vector3(x, y, p.z), new Vector3(0, 0, 1));
        }
    }

    public static class GeometryUtility
    {
        /// <summary>Left, right, bottom, top, near and far, their normals pointing inwards.</summary>
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Vector3 p = camera.transform.position;
            float h = camera.orthographicSize, w = h * camera.aspect;
            return new[]
            {
                new Plane(new Vector3(1, 0, 0), -(p.x - w)),
                new Plane(new Vector3(-1, 0, 0), p.x + w),
                new Plane(new Vector3(0, 1, 0), -(p.y - h)),
                new Plane(new Vector3(0, -1, 0), p.y + h),
                new Plane(new Vector3(0, 0, 1), -(p.z + camera.nearClipPlane)),
                new Plane(new Vector3(0, 0, -1), p.z + camera.farClipPlane)
            };
        }

        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            foreach (Plane plane in planes)
            {
                Vector3 n = plane.normal, e = bounds.extents;
                Vector3 farthest = bounds.center + new Vector3(n.x >= 0 ? e.x : -e.x, n.y >= 0 ? e.y : -e.y, n.z >= 0 ? e.z : -e.z);
                if (plane.GetDistanceToPoint(farthest) < 0)
                    return false;
            }
            return true;
        }
    }
}
