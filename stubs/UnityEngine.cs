// Stand-in for the Unity engine, which is not rebuilt here: objects, components, transforms, the frame,
// timers, scenes and 2D triggers, with only the members that the game's scripts and the example host call.
// Engine holds the host's few calls: register scenes, make prefabs, step frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name;
        public virtual string name { get => _name; set => _name = value; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static T Instantiate<T>(T original) where T : Object =>
            (T)Engine.Clone((original as Component)?.gameObject ?? original as GameObject)[original];

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = Instantiate(original);
            var t = (copy as Component)?.transform ?? ((GameObject)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            if (t > 0) Engine.After(t, null, false, () => Engine.doomed.Add(obj));
            else Engine.doomed.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).keep = true;

        public static T[] FindObjectsOfType<T>() where T : Component =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        /// <summary>
        /// Any string is accepted here, while Unity throws when a tag not defined in the project is
        /// assigned.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string t) => tag == t;
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        /// <summary>Calls the method on every MonoBehaviour of this object, enabled or not.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no script has is skipped silently here, while Unity's default
            // SendMessage logs an error when nothing receives it.
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, methodName, value);
        }

        /// <summary>
        /// Only a whole name matches here; Unity's GameObject.Find also accepts a path of names
        /// separated by slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.After(time, this, false, () => Engine.Call(this, methodName, null));
        public void StartCoroutine(IEnumerator routine) => Engine.Advance(this, routine);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        internal Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => _parent; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform FindChild(string n) => children.FirstOrDefault(c => c.name == n);

        /// <summary>Keeps the world position and rotation, as Unity does.</summary>
        public void SetParent(Transform p)
        {
            var pos = position;
            var rot = rotation;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            position = pos;
            rotation = rot;
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            var q = localRotation * Vector3.Scale(localScale, p) + localPosition;
            return _parent is null ? q : _parent.TransformPoint(q);
        }

        Vector3 InverseTransformPoint(Vector3 p)
        {
            if (_parent is not null) p = _parent.InverseTransformPoint(p);
            p = Quaternion.Inverse(localRotation) * (p - localPosition);
            return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
        }

        public Vector3 position
        {
            get => _parent is null ? localPosition : _parent.TransformPoint(localPosition);
            set => localPosition = _parent is null ? value : _parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => _parent is null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        public Vector3 lossyScale => _parent is null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

        /// <summary>
        /// relativeTo is ignored, so the vector always moves the world position; in Unity,
        /// Space.Self moves along the object's own rotated axes.
        /// </summary>
        public void Translate(Vector3 translation, Space relativeTo) => position += translation;
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 seconds for every frame, so timers fall due in exact 0.02 steps; in Unity
        /// this is the measured length of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Engine
    {
        class Timer { public double due; public MonoBehaviour owner; public bool routine; public Action act; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        internal static string scene, nextScene;
        static double now;

        public static void Scene(string name, Action build) => scenes[name] = build;

        /// <summary>Takes a hierarchy out of every scene: it never starts, updates, is found or is unloaded.</summary>
        public static GameObject Prefab(GameObject root)
        {
            objects.Remove(root);
            foreach (var c in root.transform.children) Prefab(c.gameObject);
            return root;
        }

        /// <summary>Forgets every object, timer, scene and record, for a new game.</summary>
        public static void Clear()
        {
            objects.Clear(); doomed.Clear(); started.Clear(); timers.Clear(); scenes.Clear(); touching.Clear();
            scene = nextScene = null;
            now = 0;
            AudioSource.played.Clear();
            Application.opened.Clear();
            Application.platform = default;
        }

        /// <summary>One frame: Starts, the host's input, Updates, triggers, timers, then destroys and a scene load.</summary>
        public static void Step(Action input = null)
        {
            now += Time.deltaTime;
            var present = objects.ToList();
            for (var any = true; any;)
            {
                any = false;
                foreach (var b in Behaviours(present).Where(b => !started.Contains(b)).ToList())
                    if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy && started.Add(b))
                    {
                        Call(b, "Start", null);
                        any = true;
                    }
            }
            input?.Invoke();
            foreach (var b in Behaviours(objects.ToList()).ToList())
                if (started.Contains(b) && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "Update", null);
            // Trigger messages come after Update here, while in Unity the physics step that sends
            // OnTriggerEnter2D runs before Update within a frame.
            Triggers();
            foreach (var t in timers.Where(t => t.due <= now + 1e-6).OrderBy(t => t.due).ToList())
            {
                timers.Remove(t);
                if (t.owner is null || t.owner && (!t.routine || t.owner.gameObject.activeInHierarchy)) t.act();
            }
            foreach (var o in doomed.ToList()) DestroyNow(o);
            doomed.Clear();
            if (nextScene != null)
            {
                scene = nextScene;
                nextScene = null;
                foreach (var o in objects.Where(o => o.transform.parent is null && !o.keep).ToList()) DestroyNow(o);
                scenes[scene]();
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours(List<GameObject> gos) => gos.SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());

        internal static void Call(MonoBehaviour b, string method, object arg)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                arg is null ? Type.EmptyTypes : new[] { arg.GetType() }, null);
            m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, arg is null ? null : new[] { arg }, null);
        }

        internal static void After(double seconds, MonoBehaviour owner, bool routine, Action act) =>
            timers.Add(new Timer { due = now + seconds, owner = owner, routine = routine, act = act });

        internal static void Advance(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) After((routine.Current as WaitForSeconds)?.seconds ?? 0, owner, true, () => Advance(owner, routine));
        }

        /// <summary>An object that Destroy has been called on takes part in no trigger, as physics no longer sees it.</summary>
        static void Triggers()
        {
            var boxes = Object.FindObjectsOfType<BoxCollider2D>().Where(c => c.enabled && !doomed.Contains(c.gameObject)).ToList();
            var current = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].Overlaps(boxes[j])) current.Add((boxes[i], boxes[j]));
            var fresh = current.Except(touching).ToList();
            touching = current;
            foreach (var (a, b) in fresh)
            {
                a.gameObject.SendMessage("OnTriggerEnter2D", b);
                b.gameObject.SendMessage("OnTriggerEnter2D", a);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (var c in go.transform.children.ToList()) DestroyNow(c.gameObject);
                go.transform._parent?.children.Remove(go.transform);
                objects.Remove(go);
                foreach (var c in go.components) c.destroyed = true;
            }
            else if (obj is Component c) c.gameObject.components.Remove(c);
            obj.destroyed = true;
        }

        /// <summary>
        /// Deep-copies a hierarchy: references inside it point at the copy's own objects, lists and arrays
        /// are new, references outside it stay.
        /// </summary>
        internal static Dictionary<Object, Object> Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            Copy(original, null, map).name += "(Clone)";
            foreach (var (from, to) in map)
                if (from is Component c && c is not Transform)
                    for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            f.SetValue(to, Remap(f.GetValue(c), map));
            return map;
        }

        static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag };
            go.SetActive(src.activeSelf);
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform._parent = parent;
            parent?.children.Add(go.transform);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (var c in src.components.Where(c => c is not Transform))
            {
                var n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = go;
                go.components.Add(n);
                map[c] = n;
            }
            foreach (var child in src.transform.children) Copy(child.gameObject, go.transform, map);
            return go;
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
            if (v is Array a)
            {
                var b = (Array)a.Clone();
                for (int i = 0; i < b.Length; i++) b.SetValue(Remap(b.GetValue(i), map), i);
                return b;
            }
            if (v is IList l && v.GetType().IsGenericType)
            {
                var m = (IList)Activator.CreateInstance(v.GetType());
                foreach (var e in l) m.Add(Remap(e, map));
                return m;
            }
            return v;
        }
    }
}
