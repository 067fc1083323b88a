// Stand-in for the Unity engine: only the part of its API that src/ and the start (game/Host.cs)
// call, written from those callers. Engine is the host's side: the loaded objects, scene loading
// and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        public static Action<int> build;
        internal static bool building;
        internal static List<(MonoBehaviour owner, string name, IEnumerator routine)> routines = new List<(MonoBehaviour, string, IEnumerator)>();

        internal static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        internal static void Load(int level)
        {
            objects.RemoveAll(o => !o.kept);
            Application.loadedLevel = level;
            building = true;
            build(level);
            building = false;
            foreach (var b in Behaviours()) b.Wake();
        }

        public static void Frame()
        {
            foreach (var b in Behaviours().Where(b => !b.started))
                if (b.Live) { b.started = true; b.Send("Start"); }
            foreach (var b in Behaviours().Where(b => b.started))
                if (b.Live) b.Send("Update");
            foreach (var r in routines.ToList())
                if (!r.owner.Live || !r.routine.MoveNext()) routines.Remove(r);
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// This removes only a GameObject, and does so at once. Unity destroys at the end of the
        /// frame and also removes a component that is passed in.
        /// </summary>
        public static void Destroy(Object obj) => Engine.objects.Remove(obj as GameObject);

        /// <summary>
        /// A component throws here; Unity keeps that component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).kept = true;

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().FirstOrDefault();

        public static T Instantiate<T>(T original) where T : Object
        {
            var copy = (GameObject)((Object)original).MemberwiseClone();
            copy.components = copy.components.Select(c => (Component)((Object)c).MemberwiseClone()).ToList();
            copy.components.ForEach(c => c.gameObject = copy);
            copy.kept = false;
            Engine.objects.Add(copy);
            // The copy is always active here. In Unity it keeps the original's active state.
            copy.SetActive(true);
            return (T)(Object)copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        internal bool kept;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent<RectTransform>();
        }

        public Transform transform => GetComponent<Transform>();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this, name = name };
            components.Add(c);
            if (!Engine.building && c is MonoBehaviour b) b.Wake();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value && !Engine.building) components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Wake());
        }

        /// <summary>
        /// A message that no script receives is silently dropped here, whereas Unity logs an error
        /// by default.
        /// </summary>
        public void SendMessage(string message) => components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Send(message));

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 position => localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class RectTransform : Transform { }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        internal bool Live => gameObject.activeSelf && Engine.objects.Contains(gameObject);

        internal void Wake()
        {
            if (awoken || !Live) return;
            awoken = true;
            Send("Awake");
        }

        internal object Send(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

        public static void print(object message) => Console.WriteLine(message);

        public void StartCoroutine(string method)
        {
            var routine = (IEnumerator)Send(method);
            if (routine.MoveNext()) Engine.routines.Add((this, method, routine));
        }

        public void StopCoroutine(string method) => Engine.routines.RemoveAll(r => r.owner == this && r.name == method);
    }

    public class WaitForEndOfFrame { }

    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public static class Application
    {
        public static int loadedLevel, levelCount;
        public static bool quit;

        public static void LoadLevel(int level) => Engine.Load(level);

        public static void Quit()
        {
            Console.WriteLine("Application quit");
            quit = true;
        }

        public static void OpenURL(string url) => Console.WriteLine("Open URL " + url);
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static KeyCode keyDown;
        public static bool GetKeyDown(KeyCode key) => key == keyDown;
    }

    public class Camera : Component
    {
        // A perspective camera at eye looking along z: a screen point is in pixels from the screen's
        // centre, its z the depth in world units; focal pixels make one world unit at depth 1.
        public static Camera main = new Camera();
        static readonly Vector3 eye = new Vector3(0, 0, -10);
        const float focal = 10;
        public Vector3 ScreenToWorldPoint(Vector3 position) => eye + new Vector3(position.x, position.y, focal) * (position.z / focal);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var d = position - eye;
            return new Vector3(d.x * focal / d.z, d.y * focal / d.z, d.z);
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>
        /// Ignores the camera and the rectangle's size, and always succeeds.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = screenPoint - (Vector2)rect.localPosition;
            return true;
        }
    }

    public enum TextureFormat { RGBA32 }

    public class Texture2D : Object
    {
        public int width, height;
        Color[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        /// <summary>
        /// Out-of-range coordinates throw here, whereas Unity clamps or repeats them by the wrap
        /// mode.
        /// </summary>
        public Color GetPixel(int x, int y) => pixels[y * width + x];
        public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;
        public Color[] GetPixels() => (Color[])pixels.Clone();
        public void SetPixels(Color[] colors) => colors.CopyTo(pixels, 0);
        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public Vector2 pivot;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new Sprite { texture = texture, rect = rect, pivot = pivot };
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public enum ForceMode { VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;

        // A unit inertia: the push off the centre turns into spin.
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
        {
            velocity += force;
            angularVelocity += Vector3.Cross(position - transform.position, force);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound " + clip.name);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Mathf
    {
        public static float Max(float a, float b) => Math.Max(a, b);
        public static float Min(float a, float b) => Math.Min(a, b);
        public static float Pow(float f, float p) => MathF.Pow(f, p);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x}, {y})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 back => new Vector3(0, 0, -1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = Color.white;
    }

    public class RawImage : Component
    {
        public Texture2D texture;
        public void SetNativeSize() { }
    }

    public class Selectable : Component
    {
        public bool interactable = true;
    }

    public class Slider : Selectable
    {
        public float value;
    }

    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
