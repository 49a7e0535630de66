// Stand-in for the Unity engine (UnityEngine): time, input, the platform, saved settings, physics
// queries and the components that the scripts touch. No rendering, no physics simulation, no
// animation playback: what a device would do is one line on standard output. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
        /// <summary>
        /// Equal to deltaTime in this stub, unlike Unity, which smooths it over recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
    }

    public static class Random
    {
        static readonly System.Random los = new System.Random();
        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) { return max <= min ? min : los.Next(min, max); }
        /// <summary>Both bounds are included.</summary>
        public static float Range(float min, float max) { return min + (float)los.NextDouble() * (max - min); }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static HashSet<KeyCode> wcisniete = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return wcisniete.Contains(key); }
        /// <summary>Host: the key counts as pressed during the next frame.</summary>
        public static void PressKey(KeyCode key) { wcisniete.Add(key); }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
        public static void Quit() { Console.WriteLine("Quit"); }
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the run here, unlike Unity, which saves them between
        /// runs.
        /// </summary>
        static readonly Dictionary<string, int> wartosci = new Dictionary<string, int>();
        public static int GetInt(string key) { int v; return wartosci.TryGetValue(key, out v) ? v : 0; }
        public static void SetInt(string key, int value) { wartosci[key] = value; }
        public static void DeleteAll() { wartosci.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point, normal;
        public float distance;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        /// <summary>
        /// All layers are searched by default here, unlike Unity, whose default mask leaves out the
        /// Ignore Raycast layer.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, -1); }

        /// <summary>The nearest active box on the mask's layers; a box that holds the origin is not hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            foreach (BoxCollider box in EngineHost.obiekty.Where(o => o.activeInHierarchy && (layerMask & (1 << o.layer)) != 0)
                .SelectMany(o => o.komponenty).OfType<BoxCollider>().Where(b => b.enabled))
            {
                // Boxes are axis-aligned from position, center and size, ignoring rotation and
                // scale, unlike Unity's box collider.
                Vector3 min = box.transform.position + box.center - box.size / 2, max = min + box.size;
                float wejscie = 0, wyjscie = maxDistance;
                int os = -1;
                for (int i = 0; i < 3 && wejscie <= wyjscie; i++)
                {
                    if (Math.Abs(ray.direction[i]) < 1e-7f)
                    {
                        if (ray.origin[i] < min[i] || ray.origin[i] > max[i]) { wyjscie = -1; }
                        continue;
                    }
                    float t1 = (min[i] - ray.origin[i]) / ray.direction[i], t2 = (max[i] - ray.origin[i]) / ray.direction[i];
                    if (Math.Min(t1, t2) > wejscie) { wejscie = Math.Min(t1, t2); os = i; }
                    wyjscie = Math.Min(wyjscie, Math.Max(t1, t2));
                }
                if (os < 0 || wejscie > wyjscie || wejscie >= hitInfo.distance) { continue; }
                float[] n = new float[3];
                n[os] = ray.direction[os] > 0 ? -1 : 1;
                hitInfo = new RaycastHit { collider = box, distance = wejscie, point = ray.origin + ray.direction * wejscie, normal = new Vector3(n[0], n[1], n[2]) };
            }
            return hitInfo.collider != null;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = new Vector3(1, 1, 1);
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;
        /// <summary>Host: what the physics would hand to OnCollisionEnter.</summary>
        public Collision(Collider collider, params Vector3[] points)
        {
            this.collider = collider;
            contacts = points.Select(p => new ContactPoint { point = p }).ToArray();
        }
    }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        /// <summary>
        /// Nothing moves a body by its velocity or applies gravity in this stub, unlike Unity's
        /// physics step.
        /// </summary>
        public Vector3 velocity;
        public float mass = 1;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (!isKinematic) { velocity = velocity + force / mass; }
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parametry = new Dictionary<string, object>();
        public void SetFloat(string name, float value) { parametry[name] = value; }
        public float GetFloat(string name) { object v; return parametry.TryGetValue(name, out v) ? (float)v : 0; }
        public void SetBool(string name, bool value) { parametry[name] = value; }
        public bool GetBool(string name) { object v; return parametry.TryGetValue(name, out v) && (bool)v; }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here, unlike Unity, which returns null for a shader it
        /// cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material(null);
    }

    public class LineRenderer : Renderer
    {
        public bool useLightProbes = true;
        Vector3[] punkty = new Vector3[0];

        public void SetColors(Color start, Color end) { }
        public void SetWidth(float start, float end) { }
        public void SetVertexCount(int count) { Array.Resize(ref punkty, count); }
        public void SetPosition(int index, Vector3 position) { punkty[index] = position; }
        public Vector3 GetPosition(int index) { return punkty[index]; }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5;

        /// <summary>An orthographic camera at its position looking along +z.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // Rotation and perspective are ignored in this stub, unlike Unity, which projects
            // through the camera's full transform and projection.
            float wysokosc = rect.height * Screen.height, szerokosc = rect.width * Screen.width;
            Vector3 d = position - transform.position;
            return new Vector3(rect.x * Screen.width + szerokosc / 2 + d.x / (2 * orthographicSize) * wysokosc,
                rect.y * Screen.height + wysokosc / 2 + d.y / (2 * orthographicSize) * wysokosc, d.z);
        }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// Always false in this stub, even right after PlayOneShot, unlike Unity.
        /// </summary>
        public bool isPlaying { get { return false; } }
        public void PlayOneShot(AudioClip clip, float volumeScale) { Console.WriteLine("PlayOneShot " + clip.name); }
    }
}
