// Stand-in for the Unity engine: the built-in components that the scripts use (renderers,
// materials, text, an orthographic camera, rigidbodies, colliders and textures). Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { name = "Material"; }
        public Material(Material source) { name = source.name; color = source.color; }
    }

    public class Renderer : Component
    {
        Material instance;
        public Material sharedMaterial;
        public bool enabled = true;

        // The first read gives this renderer its own copy of the shared material.
        public Material material
        {
            // Unity names the instanced copy with " (Instance)" after the source's name; here the
            // copy keeps the name unchanged.
            get => instance ??= sharedMaterial == null ? new Material() : new Material(sharedMaterial);
            set { sharedMaterial = value; instance = null; }
        }

        internal override void CopyTo(Component copy, Dictionary<Object, Object> map)
        {
            var r = (Renderer)copy;
            r.sharedMaterial = sharedMaterial;
            r.instance = instance == null ? null : new Material(instance);
            r.enabled = enabled;
        }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];
        public Color startColor = Color.white, endColor = Color.white;
        public float widthMultiplier = 1;

        public int positionCount
        {
            get => points.Length;
            set => Array.Resize(ref points, value);
        }

        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public Vector3 GetPosition(int index) => points[index];
        public void SetPositions(Vector3[] positions) => Array.Copy(positions, points, Math.Min(positions.Length, points.Length));
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }

        internal override void CopyTo(Component copy, Dictionary<Object, Object> map)
        {
            base.CopyTo(copy, map);
            var l = (LineRenderer)copy;
            l.points = (Vector3[])points.Clone();
            l.startColor = startColor;
            l.endColor = endColor;
            l.widthMultiplier = widthMultiplier;
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
        internal override void CopyTo(Component copy, Dictionary<Object, Object> map) => ((TextMesh)copy).text = text;
    }

    public class Camera : Component
    {
        public bool orthographic = true;
        public float orthographicSize = 5;
        public float fieldOfView = 60;
        public Color backgroundColor = Color.black;

        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
        public float aspect => Screen.width / (float)Screen.height;
        public Rect pixelRect => new Rect(0, 0, Screen.width, Screen.height);

        // z is the depth in front of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // The orthographic projection is used even when orthographic is false, and fieldOfView
            // is never read; Unity projects with perspective in that case.
            var local = new Vector3((p.x / Screen.width * 2 - 1) * orthographicSize * aspect, (p.y / Screen.height * 2 - 1) * orthographicSize, p.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3((local.x / (orthographicSize * aspect) + 1) / 2 * Screen.width, (local.y / orthographicSize + 1) / 2 * Screen.height, local.z);
        }

        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.rotation * Vector3.forward);

        internal override void CopyTo(Component copy, Dictionary<Object, Object> map)
        {
            var c = (Camera)copy;
            c.orthographic = orthographic;
            c.orthographicSize = orthographicSize;
            c.fieldOfView = fieldOfView;
            c.backgroundColor = backgroundColor;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        internal override void CopyTo(Component copy, Dictionary<Object, Object> map) => ((Rigidbody)copy).velocity = velocity;
    }

    // A box: the object's position, and its world scale turned with it.
    public class Collider : Component
    {
        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 ext = Vector3.zero;
            foreach (Vector3 e in Edges()) ext += new Vector3(Math.Abs(e.x), Math.Abs(e.y), Math.Abs(e.z));
            min = transform.position - ext;
            max = transform.position + ext;
        }

        // The box's three half-edges, turned with it.
        internal Vector3[] Edges()
        {
            Vector3 half = transform.lossyScale * 0.5f;
            Quaternion q = transform.rotation;
            return new[] { q * new Vector3(half.x, 0, 0), q * new Vector3(0, half.y, 0), q * new Vector3(0, 0, half.z) };
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Vector3 point;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        // The nearest collider box that the ray enters.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Engine.Active<Collider>())
            {
                c.Bounds(out Vector3 min, out Vector3 max);
                // A ray that starts inside a box hits it at distance 0 here, while Unity does not
                // report colliders that contain the ray's origin. There is also no maximum
                // distance or layer mask.
                float near = 0, far = float.MaxValue;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(ray.direction[i]) < 1e-8f)
                    {
                        if (ray.origin[i] < min[i] || ray.origin[i] > max[i]) near = float.MaxValue;
                        continue;
                    }
                    float t1 = (min[i] - ray.origin[i]) / ray.direction[i], t2 = (max[i] - ray.origin[i]) / ray.direction[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < hit.distance)
                    hit = new RaycastHit { collider = c, distance = near, point = ray.origin + ray.direction * near };
            }
            return hit.collider != null;
        }

        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset() => touching.Clear();

        // A rigidbody's velocity moves its object; boxes that begin to overlap get OnTriggerEnter.
        internal static void Step(float dt)
        {
            // Velocity moves objects without gravity, unlike a Unity Rigidbody, which has
            // useGravity on by default.
            foreach (Rigidbody b in Engine.Active<Rigidbody>()) b.transform.position += b.velocity * dt;
            var cols = Engine.Active<Collider>().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    // Any overlapping pair where one side has a Rigidbody gets OnTriggerEnter,
                    // whether or not isTrigger is set; Unity also sends collision, stay and exit
                    // messages, which never come here.
                    if (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) continue;
                    if (!Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Engine.Send(a.gameObject, "OnTriggerEnter", b);
                    Engine.Send(b.gameObject, "OnTriggerEnter", a);
                }
            touching = now;
        }

        // Turned boxes overlap unless their edges, or the cross products of their edges, give an axis that parts them.
        static bool Overlap(Collider a, Collider b)
        {
            Vector3[] ea = a.Edges(), eb = b.Edges(), edges = ea.Concat(eb).ToArray();
            float Dot(Vector3 u, Vector3 v) => u.x * v.x + u.y * v.y + u.z * v.z;
            var axes = edges.Concat(ea.SelectMany(u => eb.Select(v => new Vector3(u.y * v.z - u.z * v.y, u.z * v.x - u.x * v.z, u.x * v.y - u.y * v.x))));
            Vector3 d = b.transform.position - a.transform.position;
            foreach (Vector3 n in axes.Select(x => x.normalized).Where(x => x != Vector3.zero))
                if (Math.Abs(Dot(d, n)) >= edges.Sum(e => Math.Abs(Dot(e, n)))) return false;
            return true;
        }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }
        public Color[] GetPixels() => (Color[])pixels.Clone();
        /// <summary>
        /// The mip level is ignored and the array is taken whole, whatever its length.
        /// </summary>
        public void SetPixels(Color[] colors, int miplevel) => pixels = (Color[])colors.Clone();
        /// <summary>
        /// Empty here; in Unity, Apply uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply(bool updateMipmaps) { }
    }
}
