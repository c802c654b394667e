// Stand-in for the Unity engine's objects, components and frame loop: no rendering, a simulated clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        public virtual string name { get { return _name; } set { _name = value; } }

        /// <summary>
        /// Destruction is immediate here and a Component passed in is left alone; Unity destroys at
        /// the end of the frame and removes a component that is passed.
        /// </summary>
        public static void Destroy(Object obj) { (obj as GameObject)?.destroy(); }
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return live().OfType<T>().ToArray(); }
        static IEnumerable<Component> live() { return Component.all.Where(c => c.gameObject.activeInHierarchy); }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, destroyed;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); all.Add(this); }

        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// No OnEnable or OnDisable is sent here, whereas Unity sends them when activity changes.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        /// <summary>
        /// This stub never sends Awake; Unity calls it at once when a component is added to an
        /// active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            Component.all.Add(c);
            return c;
        }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray(); }
        IEnumerable<GameObject> tree() { return new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.tree())); }

        public static GameObject FindGameObjectWithTag(string tag) { return all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }

        // Calls the method of that name, public or not, on each MonoBehaviour of the object.
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo m = b.GetType().GetMethod(methodName, Host.flags);
                if (m == null) continue;
                received = true;
                Host.call(m, b, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal void destroy()
        {
            foreach (Transform t in transform.children.ToArray()) t.gameObject.destroy();
            transform.parent = null;
            destroyed = true;
            all.Remove(this);
            foreach (Component c in components) { c.destroyed = true; Component.all.Remove(c); }
        }
    }

    public class Component : Object
    {
        internal static readonly List<Component> all = new List<Component>();
        internal bool started, destroyed;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation;

        public Transform parent
        {
            get { return _parent; }
            // The child keeps its localPosition, so its world position moves; Unity's parent
            // setter keeps the world position.
            set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
        }
        public Vector3 position
        {
            // Parents' rotation and scale are ignored here, unlike Unity.
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) { Host.start(this, routine); }
        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.calls.Add(new Host.Call { owner = this, method = methodName, due = Time.now + time, rate = repeatRate });
        }
        public void CancelInvoke(string methodName) { Host.calls.RemoveAll(c => c.owner == this && c.method == methodName); }
        public bool IsInvoking(string methodName) { return Host.calls.Exists(c => c.owner == this && c.method == methodName); }
        internal void message(string method) { MethodInfo m = GetType().GetMethod(method, Host.flags); if (m != null) Host.call(m, this, null); }
    }

    /// <summary>The host's side of the engine: it runs the frames and resets the engine for the tests.</summary>
    public static class Host
    {
        internal const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        const double slack = 1e-4;
        internal class Call { public MonoBehaviour owner; public string method; public double due; public float rate; }
        class Routine { public MonoBehaviour owner; public IEnumerator body; public double wake; public int frame; }
        internal static readonly List<Call> calls = new List<Call>();
        static readonly List<Routine> routines = new List<Routine>();
        static int frames;

        // One frame of dt seconds; released is the key that the player lets go of in it.
        public static void Frame(float dt, KeyCode released = KeyCode.None)
        {
            frames++;
            Time.now += dt;
            Time.deltaTime = dt;
            Input.released = released;
            MonoBehaviour[] behaviours = Component.all.OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour b in behaviours) if (!b.started && running(b)) { b.started = true; b.message("Start"); }
            foreach (MonoBehaviour b in behaviours) if (b.started && running(b)) b.message("Update");
            foreach (Call c in calls.ToArray())
                while (calls.Contains(c) && c.due <= Time.now + slack)
                {
                    if (c.rate > 0) c.due += c.rate; else calls.Remove(c);
                    if (c.owner.destroyed) calls.Remove(c); else c.owner.message(c.method);
                }
            // A coroutine here ends only when its owner is destroyed; in Unity, deactivating the
            // object also stops it.
            foreach (Routine r in routines.ToArray())
                if (r.owner.destroyed) routines.Remove(r);
                else if (r.frame < frames && r.wake <= Time.now + slack) step(r);
            Input.released = KeyCode.None;
            SceneManagement.SceneManager.loadPending();
        }

        public static void Reset()
        {
            foreach (GameObject g in GameObject.all.ToArray()) g.destroy();
            calls.Clear();
            routines.Clear();
            frames = 0;
            Time.now = 0;
            Application.ended = false;
            PlayerPrefs.forget();
            SceneManagement.SceneManager.reset();
        }

        static bool running(MonoBehaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

        internal static void start(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            step(r);
        }

        static void step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) { routines.Remove(r); return; }
                r.frame = frames;
                r.wake = Time.now + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
            }
            catch (Exception e) { routines.Remove(r); Debug.LogError(e); }
        }

        // As the engine does, an exception in a script is logged and the frame goes on.
        internal static void call(MethodInfo m, object target, object[] args)
        {
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
            catch (ArgumentException e) { Debug.LogError(m.Name + ": " + e.Message); }
        }
    }
}
