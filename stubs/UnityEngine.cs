// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): not Unity,
// only the members the game's scripts call, plus Engine, which runs frames for example/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal string n;
        public string name { get { return this is Component c ? c.gameObject.n : n; } set { n = value; } }
        public override string ToString() { return GetType().Name; }

        public static void Destroy(Object o) { Engine.doomed.Add(o); }
        public static void DontDestroyOnLoad(Object o) { ((o as Component)?.gameObject ?? (GameObject)o).kept = true; }

        /// <summary>
        /// This stub copies only the components, shallowly, and ignores the rotation argument;
        /// Unity's Instantiate also clones the children and applies the rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var g = new GameObject(original.n + "(Clone)");
            g.transform.position = position;
            g.transform.localScale = original.transform.localScale;
            foreach (var c in original.comps) g.comps.Add(c.CopyTo(g));
            return g;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> comps = new List<Component>();
        internal bool activeSelf = true, kept;
        public Transform transform { get; }

        public GameObject(string name)
        {
            n = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        internal bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.n == name && g.activeInHierarchy); }
        public void SetActive(bool value) { activeSelf = value; }
        public T GetComponent<T>() { return comps.OfType<T>().FirstOrDefault(); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            comps.Add(c);
            return c;
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var b in comps.OfType<MonoBehaviour>().ToList()) received |= b.Call(methodName, value);
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal Component CopyTo(GameObject g)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = g;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public override string ToString() { return base.ToString() + (enabled ? " enabled" : " disabled"); }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) { Engine.Resume(new Engine.Routine { owner = this, steps = routine }); }
        public static void print(object message) { Debug.Log(message); }

        // Calls the script's own method of that name, as Unity's messages do; false when it has none.
        internal bool Call(string methodName, object value = null)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            var p = m.GetParameters();
            if (p.Length > 0 && value == null) { Debug.Log("Failed to call " + methodName + ": it needs a value"); return true; }
            try { m.Invoke(this, p.Length == 0 ? null : new[] { Convert.ChangeType(value, p[0].ParameterType, CultureInfo.InvariantCulture) }); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
            return true;
        }
    }

    public class Transform : Component
    {
        Transform p;
        Vector3 local;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        /// <summary>
        /// Position here is the parent's position plus the local offset, ignoring the parent's
        /// rotation and scale, which Unity applies.
        /// </summary>
        public Vector3 position
        {
            get { return p == null ? local : p.position + local; }
            set { local = p == null ? value : value - p.position; }
        }

        public Transform parent
        {
            get { return p; }
            set
            {
                var world = position;
                p?.children.Remove(this);
                p = value;
                p?.children.Add(this);
                position = world;
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Quaternion { public static Quaternion identity; }
    public struct Bounds { public Vector3 min, max; }
    /// <summary>
    /// Only alpha exists in this stub; Unity's Color also holds red, green and blue.
    /// </summary>
    public struct Color { public float a; }

    public class Renderer : Component
    {
        // A unit sprite: a box centred on the object, as large as its scale.
        public Bounds bounds
        {
            get { var half = transform.localScale * 0.5f; return new Bounds { min = transform.position - half, max = transform.position + half }; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color { a = 1 };
        public override string ToString() { return base.ToString() + " alpha " + color.a.ToString("0.##", CultureInfo.InvariantCulture); }
    }

    public class BoxCollider : Behaviour { }
    public class Animator : Behaviour { }

    public class ParticleSystem : Component
    {
        public void Play() { Debug.Log(name + ": particles play"); }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying;
        public void Play() { isPlaying = true; Debug.Log(name + ": sound plays"); }
        public void Pause() { isPlaying = false; Debug.Log(name + ": sound paused"); }
        public override string ToString() { return base.ToString() + " volume " + volume.ToString(CultureInfo.InvariantCulture) + (isPlaying ? " playing" : " silent"); }
    }

    public class Camera
    {
        public static Camera main = new Camera();
        /// <summary>
        /// Returns its argument unchanged in this stub, so mouse positions read as world points;
        /// Unity converts through the camera's projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
    }

    public static class Cursor { public static bool visible; }

    public static class Application
    {
        public static string identifier = "com.example.cooking";
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) { Engine.next = index; }
        public static void OpenURL(string url) { Debug.Log("open URL " + url); }
        public static void Quit() { Engine.quit = true; Debug.Log("game quits"); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>
    /// A fixed step in this stub, so every frame lasts 0.02 seconds; in Unity it is the measured
    /// length of the last frame.
    /// </summary>
    public static class Time { public static float deltaTime = 0.02f; }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    // Runs the frames: what the Unity player does; example/ gives it the build order and the input.
    internal static class Engine
    {
        internal class Routine { internal MonoBehaviour owner; internal IEnumerator steps; internal float wait; }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> doomed = new List<Object>();
        internal static List<Routine> routines = new List<Routine>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static (string Name, Action Build)[] BuildOrder;
        internal static int next = -1;
        internal static bool quit, loaded;

        internal static void Reset()
        {
            objects.Clear(); doomed.Clear(); routines.Clear(); keys.Clear(); DG.Tweening.DOTween.tweens.Clear();
            next = -1; quit = false; Application.loadedLevel = 0;
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        // True while a scene has just loaded or a script still waits for its Start.
        internal static bool Busy { get { return loaded || Scripts().Any(b => !b.started); } }

        internal static void Frame(Action input = null)
        {
            foreach (var b in Scripts().Where(b => !b.started)) { b.started = true; b.Call("Start"); }
            input?.Invoke();
            foreach (var b in Scripts().Where(b => b.started)) b.Call("Update");
            foreach (var r in routines.ToList())
                if ((r.wait -= Time.deltaTime) < 0.0001f) { routines.Remove(r); Resume(r); }
            DG.Tweening.DOTween.Step(Time.deltaTime);
            foreach (var o in doomed) Remove(o);
            doomed.Clear();
            loaded = next >= 0;
            if (!loaded) return;
            Application.loadedLevel = next;
            next = -1;
            foreach (var g in objects.ToList()) if (!Root(g).kept) Remove(g);
            Debug.Log("scene " + Application.loadedLevel + " " + BuildOrder[Application.loadedLevel].Name + " loaded");
            BuildOrder[Application.loadedLevel].Build();
        }

        internal static void Resume(Routine r)
        {
            if (!objects.Contains(r.owner.gameObject) || !r.owner.gameObject.comps.Contains(r.owner) || !r.steps.MoveNext()) return;
            r.wait = (r.steps.Current as WaitForSeconds)?.seconds ?? 0;
            routines.Add(r);
        }

        static GameObject Root(GameObject g) { return g.transform.parent == null ? g : Root(g.transform.parent.gameObject); }

        static void Remove(Object o)
        {
            if (o is Component c) { c.gameObject.comps.Remove(c); return; }
            var g = (GameObject)o;
            if (g == null) return;
            foreach (var child in g.transform.children.ToList()) Remove(child.gameObject);
            g.transform.parent = null;
            objects.Remove(g);
        }

        // A press: OnMouseDown at from, OnMouseDrag at to, OnMouseUp, each in a frame of its own.
        internal static void Press(GameObject g, Vector3 from, Vector3 to)
        {
            foreach (var (message, at) in new[] { ("OnMouseDown", from), ("OnMouseDrag", to), ("OnMouseUp", to) })
                Frame(() =>
                {
                    Input.mousePosition = at;
                    var box = g.GetComponent<BoxCollider>();
                    if (objects.Contains(g) && (box == null || box.enabled))
                        foreach (var b in g.comps.OfType<MonoBehaviour>().Where(b => b.enabled).ToList()) b.Call(message);
                });
        }
    }
}

namespace UnityEngine.UI
{
    public class ScrollRect : Component
    {
        public float horizontalNormalizedPosition, verticalNormalizedPosition;
        public override string ToString() { return base.ToString() + " at " + horizontalNormalizedPosition.ToString("0.##", CultureInfo.InvariantCulture); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Application.LoadLevel(Array.FindIndex(Engine.BuildOrder, s => s.Name == sceneName)); }
    }
}
