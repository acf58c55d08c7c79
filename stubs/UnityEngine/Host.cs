// A plain stand-in for the Unity engine, not Unity itself: the frame loop, level loading,
// messages, coroutines, trigger physics and Instantiate, plus the calls the host (example/) drives
// them with: settings, scenes, resources, input in, and what the screen shows out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Host
    {
        class Coroutine { public MonoBehaviour owner; public IEnumerator routine; public int frame; public float until; }

        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
        internal static readonly List<string> gui = new List<string>();
        internal static int? pendingLoad;
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static List<(Collider, Collider)> touching = new List<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static Vector3? nextClick;
        static int frame;
        static string[] lastGui = new string[0];

        /// <summary>Everything the engine printed: level loads, sounds and errors.</summary>
        public static readonly List<string> Log = new List<string>();
        public static bool Echo = true;
        public static bool Quit { get; internal set; }
        public static IReadOnlyList<GameObject> Objects => live;
        public static IReadOnlyList<string> Screen => lastGui;

        /// <summary>A fresh engine: no objects, scenes, resources, layers, input or time.</summary>
        public static void Reset(int seed)
        {
            foreach (GameObject g in live.ToArray())
                Kill(g);
            scenes.Clear(); destroys.Clear(); coroutines.Clear(); touching.Clear(); Log.Clear(); gui.Clear();
            Resources.registered.Clear(); Input.axes.Clear(); Input.held.Clear(); Input.Latch();
            Array.Clear(LayerMask.names, 0, 32);
            Array.Clear(UnityEngine.Physics.ignored, 0, 32 * 32);
            new[] { "Default", "TransparentFX", "Ignore Raycast", null, "Water" }.CopyTo(LayerMask.names, 0);
            Random.rng = new System.Random(seed);
            Time.time = frame = 0;
            pendingLoad = null; nextClick = null; lastGui = new string[0]; Quit = false;
            Input.mousePosition = Vector3.zero;
            UnityEngine.Screen.showCursor = true;
            Application.loadedLevel = -1;
            Application.loadedLevelName = string.Empty;
        }

        public static void Scene(string name, Action build) => scenes.Add((name, build));
        public static void Resource(string name, Object asset) => Resources.registered[name] = asset;
        public static void Layer(int index, string name) => LayerMask.names[index] = name;

        /// <summary>Takes an object built in code, with its children, out of the scene: no message reaches it.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (Transform t in Tree(go).OfType<Transform>())
                live.Remove(t.gameObject);
            return go;
        }

        public static void SetAxis(string name, float value) => Input.axes[name] = value;

        public static void SetButton(string name, bool held)
        {
            if (held) Input.held.Add(name); else Input.held.Remove(name);
        }

        /// <summary>Screen pixels from the top left, as the host sees them.</summary>
        public static void Mouse(float x, float y) => Input.mousePosition = new Vector3(x, UnityEngine.Screen.height - y, 0f);

        public static void Click(float x, float y)
        {
            Mouse(x, y);
            nextClick = new Vector3(x, y, 0f);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0 && !Quit; i--)
                Frame();
        }

        public static void Frame()
        {
            frame++;
            Time.time = frame * Time.deltaTime;
            Input.Latch();
            GUI.click = nextClick;
            nextClick = null;
            if (pendingLoad is int level)
            {
                pendingLoad = null;
                Starts();
                Load(level);
            }
            Starts();
            Triggers();
            Each("Update");
            foreach (Coroutine c in coroutines.ToArray())
                if (coroutines.Contains(c) && frame > c.frame && Time.time >= c.until - 1e-4f)
                    Advance(c);
            gui.Clear();
            Each("OnGUI");
            lastGui = gui.ToArray();
            GUI.click = null;
            foreach (var d in destroys.ToArray())
                if (d.time <= Time.time + 1e-4f)
                {
                    destroys.Remove(d);
                    if (d.obj is GameObject g) Kill(g); else Remove((Component)d.obj);
                }
        }

        /// <summary>What the last frame drew, then each live object.</summary>
        public static string Show()
        {
            StringBuilder s = new StringBuilder(string.Format(CultureInfo.InvariantCulture, "-- screen at {0:0.00} s, {1}\n", Time.time, Application.loadedLevelName));
            foreach (string item in lastGui)
                s.Append(item).Append('\n');
            s.Append("-- objects\n");
            foreach (GameObject g in live)
                s.Append($"{g.name} [{g.tag}] {g.transform.position} {g.GetComponent<MeshRenderer>()?.texture?.name}\n");
            return s.ToString();
        }

        internal static void Say(string line, bool error = false)
        {
            Log.Add(line);
            if (Echo)
                (error ? Console.Error : Console.Out).WriteLine(line);
        }

        internal static IEnumerable<Component> Tree(GameObject go) =>
            go.components.ToArray().Concat(go.transform.children.ToArray().SelectMany(t => Tree(t.gameObject)));

        internal static IEnumerable<Component> Behaviours() =>
            live.ToArray().SelectMany(g => g.components.ToArray()).Where(c => c is MonoBehaviour && Object.Alive(c));

        static void Starts()
        {
            for (Component[] todo; (todo = Behaviours().Where(c => !c.started).ToArray()).Length > 0;)
                foreach (Component c in todo)
                    if (Object.Alive(c) && !c.started)
                    {
                        c.started = true;
                        Send(c, "Start", null);
                    }
        }

        static void Each(string message)
        {
            foreach (Component c in Behaviours())
                if (c.started && ((Behaviour)c).enabled && Object.Alive(c))
                    Send(c, message, null);
        }

        static void Load(int level)
        {
            foreach (GameObject g in live.ToArray())
                if (g.transform.parent is null && !g.keep)
                    Kill(g);
            Application.loadedLevel = level;
            Application.loadedLevelName = scenes[level].name;
            scenes[level].build();
            Say("loaded level " + level + ": " + scenes[level].name);
            foreach (Component c in Behaviours())
                Send(c, "OnLevelWasLoaded", level);
        }

        // A message is looked up on the class, then its bases, private ones too; one that returns
        // IEnumerator runs as a coroutine.
        internal static bool Send(Component c, string message, object arg)
        {
            if (!(c is MonoBehaviour mb))
                return false;
            if (!messages.TryGetValue((c.GetType(), message), out MethodInfo m))
            {
                for (Type t = c.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == message && x.GetParameters().Length <= 1);
                messages[(c.GetType(), message)] = m;
            }
            if (m == null)
                return false;
            try
            {
                if (m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null) is IEnumerator routine)
                    StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) =>
            Advance(new Coroutine { owner = owner, routine = routine });

        static void Advance(Coroutine c)
        {
            bool more = false;
            if (Object.Alive(c.owner) && Object.Alive(c.owner.gameObject))
                try { more = c.routine.MoveNext(); }
                catch (Exception e) { Debug.LogError(e); }
            coroutines.Remove(c);
            if (!more)
                return;
            c.frame = frame;
            c.until = Time.time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0f);
            coroutines.Add(c);
        }

        static void Triggers()
        {
            foreach (GameObject g in live)
            {
                Rigidbody body = g.GetComponent<Rigidbody>();
                if (body != null)
                    g.transform.position += body.velocity * Time.deltaTime;
            }
            bool Moves(Collider c) => c.GetComponent<Rigidbody>() != null || c.GetComponent<CharacterController>() != null;
            Collider[] all = live.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToArray();
            List<(Collider, Collider)> now = new List<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    // Only overlaps involving a trigger are reported. Solid colliders never push
                    // each other or send OnCollision messages here as Unity's physics would, and
                    // CharacterController.Move passes through everything.
                    if ((a.isTrigger || b.isTrigger) && (Moves(a) || Moves(b)) &&
                        !UnityEngine.Physics.ignored[a.gameObject.layer, b.gameObject.layer] && a.bounds.Intersects(b.bounds))
                        now.Add((a, b));
                }
            HashSet<(Collider, Collider)> before = new HashSet<(Collider, Collider)>(touching), after = new HashSet<(Collider, Collider)>(now);
            foreach (var (a, b) in now)
                Trigger(a, b, before.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var (a, b) in touching)
                if (!after.Contains((a, b)))
                    Trigger(a, b, "OnTriggerExit");
            touching = now;
        }

        static void Trigger(Collider a, Collider b, string message)
        {
            foreach (Component c in a.gameObject.components.ToArray())
                if (Object.Alive(a) && Object.Alive(c)) Send(c, message, b);
            foreach (Component c in b.gameObject.components.ToArray())
                if (Object.Alive(b) && Object.Alive(c)) Send(c, message, a);
        }

        // Instantiate: children and components are cloned; references into the cloned hierarchy
        // point into the clone, [Serializable] classes and arrays get their own copy, the rest stay.
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            List<GameObject> made = new List<GameObject>();
            GameObject Make(GameObject o)
            {
                GameObject g = new GameObject(o.name, false) { tag = o.tag, layer = o.layer };
                map[o] = g;
                map[o.transform] = g.transform;
                made.Add(g);
                foreach (Component c in o.components.Skip(1))
                    map[c] = g.Attach(c.GetType());
                foreach (Transform child in o.transform.children)
                    Make(child.gameObject);
                return g;
            }
            GameObject root = Make(original);
            foreach (var pair in map.ToArray())
                if (pair.Key is Component)
                    CopyFields(pair.Key, pair.Value, typeof(Component), map);
            root.name = original.name + "(Clone)";
            root.transform.parentTransform = null;
            root.transform.localPosition = position;
            root.transform.localRotation = rotation;
            foreach (GameObject g in made)
            {
                live.Add(g);
                foreach (Component c in g.components)
                    c.Awake();
            }
            return root;
        }

        static void CopyFields(object from, object to, Type stop, Dictionary<object, object> map)
        {
            // Every instance field down to the stop type is copied, private and [NonSerialized]
            // ones too, whereas Unity's Instantiate carries over only serialized fields.
            for (Type t = from.GetType(); t != stop && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, Copy(f.GetValue(from), map));
        }

        static object Copy(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out object clone) ? clone : o;
                case Array a:
                    Array copy = (Array)a.Clone();
                    for (int i = 0; i < a.Length; i++)
                        copy.SetValue(Copy(a.GetValue(i), map), i);
                    return copy;
                case IList list when value.GetType().IsGenericType:
                    IList newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list)
                        newList.Add(Copy(item, map));
                    return newList;
                case object x when x.GetType().IsDefined(typeof(SerializableAttribute), false) && x.GetType().Assembly != typeof(object).Assembly:
                    object own = Activator.CreateInstance(x.GetType(), true);
                    CopyFields(x, own, typeof(object), map);
                    return own;
                default:
                    return value;
            }
        }

        static void Kill(GameObject g)
        {
            if (g.destroyed)
                return;
            foreach (Transform child in g.transform.children.ToArray())
                Kill(child.gameObject);
            g.destroyed = true;
            live.Remove(g);
            g.transform.parentTransform?.children.Remove(g.transform);
            foreach (Component c in g.components)
                c.destroyed = true;
            coroutines.RemoveAll(c => ReferenceEquals(c.owner.gameObject, g));
        }

        static void Remove(Component c)
        {
            c.destroyed = true;
            c.gameObject.components.Remove(c);
            coroutines.RemoveAll(r => ReferenceEquals(r.owner, c));
        }
    }
}
