// Stand-in for the Unity engine (UnityEngine): objects with Unity's null rule, GameObjects,
// components, behaviours and their lifecycle, coroutines, and the frames that the host drives
// through Engine. No rendering and no physics: the host tells contacts and ground.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }
        internal virtual bool Alive => !destroyed;

        static bool Live(Object o) => (object)o != null && o.Alive;
        public static implicit operator bool(Object o) => Live(o);
        public static bool operator ==(Object a, Object b) => (object)a == null ? !Live(b) : (object)b == null ? !Live(a) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// A GameObject or component is copied with its components and children, live; references
        /// inside the copy to parts of the original point at the matching parts of the copy.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject root = original as GameObject ?? (original as Component)?.gameObject;
            if (root == null)
                return (T)original.MemberwiseClone();
            var map = new Dictionary<Object, Object>();
            Copy(root, null, map);
            foreach (Object copy in map.Values)
                foreach (FieldInfo f in Fields(copy.GetType()))
                {
                    object v = f.GetValue(copy);
                    if (v is Object o && map.TryGetValue(o, out Object n))
                        f.SetValue(copy, n);
                    else if (v is Object[] a)
                    {
                        var b = (Object[])a.Clone();
                        for (int i = 0; i < b.Length; i++)
                            if (b[i] != null && map.TryGetValue(b[i], out n))
                                b[i] = n;
                        f.SetValue(copy, b);
                    }
                }
            // The copies are awoken only in the next Engine.Frame, whereas Unity calls Awake on an
            // active copy inside Instantiate.
            return (T)map[original];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            Transform t = (copy as GameObject)?.transform ?? ((Component)(Object)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        static void Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            var n = new GameObject(g.name + (parent == null ? "(Clone)" : ""), null) { tag = g.tag, activeSelf = g.activeSelf };
            map[g] = n;
            foreach (Component c in g.components)
            {
                var k = (Component)c.MemberwiseClone();
                k.Reset();
                n.components.Add(k);
                map[c] = k;
            }
            n.transform.Attach(parent);
            foreach (Transform child in g.transform.children)
                Copy(child.gameObject, n.transform, map);
        }

        public static void Destroy(Object o)
        {
            if (!Live(o))
                return;
            // Destruction takes effect at once, and no OnDisable or OnDestroy is sent. Unity
            // defers Destroy to the end of the current frame and sends those messages.
            o.destroyed = true;
            if (o is Component c)
                c.gameObject.components.Remove(c);
            if (o is GameObject g)
            {
                Engine.live.Remove(g);
                g.transform.Attach(null);
                foreach (Transform child in g.transform.children.ToArray())
                    Destroy(child.gameObject);
            }
        }

        public static void DontDestroyOnLoad(Object o)
        {
            ((o as GameObject) ?? ((Component)o).gameObject).persistent = true;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject g in Engine.live.Where(g => g.activeInHierarchy))
                foreach (Component c in g.components)
                    if (type.IsInstanceOfType(c))
                        return c;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool persistent;
        public string tag = "Untagged";
        public bool activeSelf = true;

        /// <summary>
        /// A new GameObject gets a RectTransform here, where Unity gives a plain Transform. Checks
        /// such as "is RectTransform" therefore pass for every object.
        /// </summary>
        public GameObject(string name) : this(name, new RectTransform()) { }

        internal GameObject(string name, Transform transform)
        {
            this.name = name;
            if ((object)transform != null)
                Attach(transform);
            Engine.live.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && Alive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Only the flag changes. Unity's SetActive also sends OnEnable or OnDisable to the
            // object's behaviours.
            activeSelf = value;
        }

        public bool CompareTag(string value) => tag == value;

        public static GameObject Find(string name) => Engine.live.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        /// <summary>
        /// A tag that is not defined simply finds nothing here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.live.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>Searches this object first, then its children depth first.</summary>
        public T GetComponentInChildren<T>()
        {
            if (GetComponent<T>() is T own)
                return own;
            foreach (Transform child in transform.children)
                if (child.gameObject.GetComponentInChildren<T>() is T found)
                    return found;
            return default;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            // Awake waits for the next Engine.Frame, whereas Unity calls Awake inside AddComponent
            // on an active object.
            return Attach((Component)Activator.CreateInstance(type));
        }

        Component Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
            c.Added();
            return c;
        }

        /// <summary>How the host delivers trigger and collision messages: every behaviour that has
        /// the method gets it.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A message that no behaviour takes passes silently here. Unity's default
            // RequireReceiver option logs an error instead.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo m = Engine.Method(b.GetType(), methodName, 1);
                if (m != null && b)
                    m.Invoke(b, new[] { value });
            }
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag => owner.tag;
        public override string name { get => owner.name; set => owner.name = value; }
        internal override bool Alive => !destroyed && owner != null && owner.Alive;

        public T GetComponent<T>() => owner.GetComponent<T>();
        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
        public bool CompareTag(string value) => owner.CompareTag(value);

        /// <summary>Called once the component is added to its object.</summary>
        protected internal virtual void Added() { }

        /// <summary>Clears the engine's state in a fresh copy.</summary>
        internal virtual void Reset() { }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so switching it sends no OnEnable or OnDisable, unlike Unity's enabled
        /// property.
        /// </summary>
        public bool enabled = true;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        List<Routine> routines = new List<Routine>();

        class Routine
        {
            public string name;
            public IEnumerator steps;
            public float wait;
            public int frame;
            public bool done;
        }

        internal override void Reset()
        {
            awoken = started = false;
            routines = new List<Routine>();
        }

        public void StartCoroutine(string methodName)
        {
            Run(methodName, (IEnumerator)Engine.Method(GetType(), methodName, 0).Invoke(this, null));
        }

        /// <summary>
        /// Returns nothing here, whereas Unity returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Run(null, routine);
        }

        void Run(string name, IEnumerator steps)
        {
            var r = new Routine { name = name, steps = steps, frame = Time.frameCount };
            routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine r)
        {
            if (!r.steps.MoveNext())
                r.done = true;
            else
                r.wait = r.steps.Current is WaitForSeconds w ? w.seconds : 0;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Routine r in routines)
                if (r.name == methodName)
                    r.done = true;
        }

        /// <summary>Calls the method after the time, in scaled time.</summary>
        public void Invoke(string methodName, float time)
        {
            StartCoroutine(Later(methodName, time));
        }

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Method(GetType(), methodName, 0).Invoke(this, null);
        }

        internal void Step()
        {
            foreach (Routine r in routines.ToArray())
            {
                if (r.done || r.frame == Time.frameCount)
                    continue;
                r.wait -= Time.deltaTime;
                if (r.wait <= 0)
                    Advance(r);
            }
            routines.RemoveAll(r => r.done);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static int frameCount;
    }

    /// <summary>
    /// The player's side of the engine: the host resets it, registers assets, lays each scene from
    /// SceneLoaded and runs frames. Not a Unity type.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> live = new List<GameObject>();
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static string pending;
        internal static List<AsyncOperation> loads = new List<AsyncOperation>();
        static List<Action> later = new List<Action>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Real seconds in one frame.</summary>
        public const float Step = 1 / 60f;
        /// <summary>Lays the named scene once it is loaded.</summary>
        public static Action<string> SceneLoaded;
        public static bool quit;

        public static void Reset()
        {
            foreach (GameObject g in live.ToArray())
                Object.Destroy(g);
            assets.Clear();
            loads.Clear();
            later.Clear();
            pending = null;
            quit = false;
            Time.timeScale = 1;
            Time.frameCount = 0;
            SceneManager.active = "";
            PlayerPrefs.DeleteAll();
            AudioListener.volume = 1;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Input.touches.Clear();
            AndroidAdMob.client = null;
            AndroidAdMobController.instance = null;
            PathologicalGames.PoolManager.Pools.Clear();
        }

        /// <summary>Takes the object out of the scene, for Resources.Load and Instantiate.</summary>
        public static void Asset(string path, GameObject prefab)
        {
            foreach (Transform t in prefab.Tree())
                live.Remove(t.gameObject);
            assets[path] = prefab;
        }

        static IEnumerable<Transform> Tree(this GameObject g) =>
            new[] { g.transform }.Concat(g.transform.children.SelectMany(c => c.gameObject.Tree()));

        /// <summary>Runs the action at the start of the next frame.</summary>
        public static void Later(Action action)
        {
            later.Add(action);
        }

        internal static MethodInfo Method(Type type, string name, int parameters)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
                methods[(type, name)] = m;
            }
            return m;
        }

        static List<MonoBehaviour> Behaviours() =>
            live.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static void Call(MonoBehaviour b, string name)
        {
            if (b)
                Method(b.GetType(), name, 0)?.Invoke(b, null);
        }

        public static void Frame()
        {
            Time.frameCount++;
            // Every frame lasts exactly 1/60 s times timeScale here, unlike Unity's measured frame
            // time.
            Time.deltaTime = Step * Time.timeScale;
            List<Action> now = later;
            later = new List<Action>();
            foreach (Action a in now)
                a();
            foreach (AsyncOperation op in loads.Where(op => op.allowSceneActivation).ToList())
            {
                loads.Remove(op);
                pending = op.scene;
            }
            if (pending != null)
                Load();
            List<MonoBehaviour> fresh;
            while ((fresh = Behaviours().Where(b => !b.awoken).ToList()).Count > 0)
                foreach (MonoBehaviour b in fresh)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                    if (b.enabled)
                        Call(b, "OnEnable");
                }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.awoken && !b.started && b.enabled))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started && b.enabled))
                Call(b, "Update");
            foreach (MonoBehaviour b in Behaviours())
                if (b)
                    b.Step();
            GUI.drawn.Clear();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started && b.enabled))
                Call(b, "OnGUI");
        }

        /// <summary>Runs the frames of that many seconds.</summary>
        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - Step / 2; t += Step)
                Frame();
        }

        static void Load()
        {
            string name = pending;
            pending = null;
            foreach (GameObject g in live.ToArray())
                if (g.transform.parent == null && !g.persistent)
                    Object.Destroy(g);
            SceneManager.active = name;
            SceneLoaded?.Invoke(name);
        }

        internal static void Quit()
        {
            foreach (MonoBehaviour b in Behaviours())
                Call(b, "OnApplicationQuit");
            quit = true;
        }

        /// <summary>
        /// Stands in for the scene file: fills each null public field of the behaviour (all, or
        /// those named) with a blank placeholder named after the field, an asset or a child of
        /// its object, each array with n of them and each value array with n defaults. Fields
        /// that hold scripts are left to the host.
        /// </summary>
        public static void Fill(Component b, int n, params string[] only)
        {
            foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
                if (f.GetValue(b) != null || only.Length > 0 && !only.Contains(f.Name) || !(t.IsValueType || typeof(Object).IsAssignableFrom(t))
                    || typeof(MonoBehaviour).IsAssignableFrom(t))
                    continue;
                if (f.FieldType.IsArray)
                {
                    Array a = Array.CreateInstance(t, n);
                    for (int i = 0; i < n && !t.IsValueType; i++)
                        a.SetValue(Blank(b, t, f.Name + i), i);
                    f.SetValue(b, a);
                }
                else if (!t.IsValueType)
                    f.SetValue(b, Blank(b, t, f.Name));
            }
        }

        static object Blank(Component b, Type type, string name)
        {
            if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
            {
                var o = (Object)Activator.CreateInstance(type);
                o.name = name;
                return o;
            }
            var g = new GameObject(name);
            g.transform.parent = b.transform;
            return type == typeof(GameObject) ? g : g.GetComponent(type) ?? g.AddComponent(type);
        }
    }
}
