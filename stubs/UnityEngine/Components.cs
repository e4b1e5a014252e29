// Stand-in for Unity's built-in components: an orthographic Camera, renderers and audio that only
// keep their state, a Mesh, and a plain 2D physics (no gravity or rotation): bodies move by their
// velocity, a wheel motor rolls its body along x, and colliders touch when their boxes overlap.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5, aspect = 16f / 9f;

        public static Camera main
        {
            // Unity returns the first enabled camera tagged MainCamera; this checks the tag and
            // whether the object is active, but not whether the camera is enabled.
            get { return Host.Components().OfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera" && c.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Unlike Unity, every camera is treated as orthographic and unrotated: with size 5 and a
        /// 16:9 aspect the view is 17.78 by 10 units, so a point 8.89 units right of the camera
        /// gives x = 1.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, c.y + (v.y - 0.5f) * 2 * orthographicSize, c.z + v.z);
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
        public int sortingOrder;
    }

    public class MeshRenderer : Behaviour { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// An empty body: nothing plays, where Unity plays the clip once.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
        public Vector2[] uv = new Vector2[0];
        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public struct JointMotor2D
    {
        /// <summary>Degrees per second; negative rolls forward.</summary>
        public float motorSpeed;
        public float maxMotorTorque;
    }

    public class WheelJoint2D : Behaviour
    {
        public JointMotor2D motor;
        public bool useMotor;
        /// <summary>The wheel's radius (the stand-in has no wheel bodies).</summary>
        public float radius = 0.5f;
    }

    /// <summary>
    /// Unlike Unity, the body has no gravity, mass or rotation; Physics2D.Step only adds velocity
    /// times the step to its position.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        /// <summary>
        /// Unity colliders have real shapes; here the base box is one point at the transform's
        /// position.
        /// </summary>
        internal virtual bool Box(out Vector2 min, out Vector2 max) { min = max = transform.position; return true; }
    }

    public class PolygonCollider2D : Collider2D
    {
        // points is the first path; SetPath adds the others.
        public Vector2[] points = new Vector2[0];
        Vector2[][] otherPaths = new Vector2[0][];
        public int GetTotalPointCount() { return points.Length + otherPaths.Sum(p => p.Length); }

        public void SetPath(int index, Vector2[] path)
        {
            if (index == 0) { points = path; return; }
            var rest = otherPaths.ToList();
            while (rest.Count < index) rest.Add(new Vector2[0]);
            rest[index - 1] = path;
            otherPaths = rest.ToArray();
        }

        /// <summary>
        /// Only the first path and the position count, with rotation and scale ignored; Unity tests
        /// every path of the polygon.
        /// </summary>
        internal override bool Box(out Vector2 min, out Vector2 max)
        {
            Vector2 p = transform.position;
            min = new Vector2(points.Min(q => q.x) + p.x, points.Min(q => q.y) + p.y);
            max = new Vector2(points.Max(q => q.x) + p.x, points.Max(q => q.y) + p.y);
            return points.Length > 0;
        }
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    internal static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// Unity's wheel motor applies torque to a separate wheel body; here it sets the body's x
        /// velocity outright and ignores maxMotorTorque. For example, -1800 on radius 0.5 gives
        /// 1800 × π/180 × 0.5 ≈ 15.7 units per second along +x.
        /// </summary>
        internal static void Step(float dt)
        {
            var all = Host.Components().ToList();
            foreach (Rigidbody2D body in all.OfType<Rigidbody2D>().Where(b => b.gameObject.activeInHierarchy))
            {
                WheelJoint2D wheel = body.GetComponents<WheelJoint2D>().FirstOrDefault(w => w.enabled && w.useMotor);
                if (wheel) body.velocity = new Vector2(-wheel.motor.motorSpeed * Mathf.Deg2Rad * wheel.radius, body.velocity.y);
                body.transform.position += (Vector3)(body.velocity * dt);
            }
            var colliders = all.OfType<Collider2D>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            // Unity also finds a collider's rigidbody on a parent; here it must be on the same
            // object.
            foreach (Collider2D a in colliders.Where(c => c.GetComponent<Rigidbody2D>() != null))
                foreach (Collider2D b in colliders)
                    if (a != b && !now.Contains((b, a)) && Overlap(a, b)) now.Add((a, b));
            foreach (var pair in now.Except(touching).ToList()) Tell(pair, "Enter");
            foreach (var pair in touching.Except(now).ToList()) if (pair.Item1 && pair.Item2) Tell(pair, "Exit");
            touching = now;
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            return a.Box(out Vector2 amin, out Vector2 amax) && b.Box(out Vector2 bmin, out Vector2 bmax)
                && amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y;
        }

        static void Tell((Collider2D a, Collider2D b) pair, string phase)
        {
            if (pair.a.isTrigger || pair.b.isTrigger)
            {
                Host.SendTo(pair.a.gameObject, "OnTrigger" + phase + "2D", pair.b);
                Host.SendTo(pair.b.gameObject, "OnTrigger" + phase + "2D", pair.a);
            }
            else
            {
                Host.SendTo(pair.a.gameObject, "OnCollision" + phase + "2D", new Collision2D { collider = pair.b });
                Host.SendTo(pair.b.gameObject, "OnCollision" + phase + "2D", new Collision2D { collider = pair.a });
            }
        }
    }
}
