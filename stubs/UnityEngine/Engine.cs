// Stand-in for the Unity engine's player loop. Not a Unity type: the host (the example) builds each
// level's objects, runs frames through it and sets the input. A frame is 0.02 s of game time.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameSeconds = 0.02f;
        /// <summary>Where the lines a player would see or hear go.</summary>
        public static TextWriter Out = Console.Out;
        /// <summary>The host's builder for each level: it makes the objects a loaded scene would hold.</summary>
        public static Dictionary<int, Action> Builders = new Dictionary<int, Action>();
        /// <summary>The buttons drawn in the last frame, with their text or texture name.</summary>
        public static List<KeyValuePair<Rect, string>> Buttons = new List<KeyValuePair<Rect, string>>();
        /// <summary>Called at the end of a frame that loads a level, while the old level still stands.</summary>
        public static Action Loading;

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static int level = -1;
        internal static int? pendingLevel;
        internal static double time;
        static int frame;
        static Vector2? click;
        static List<KeyValuePair<Rect, string>> drawing = new List<KeyValuePair<Rect, string>>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<long> touching = new HashSet<long>();
        static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double wake;
        }

        public static int Level { get { return level; } }

        /// <summary>The live objects of the scene, active or not.</summary>
        public static IEnumerable<GameObject> Objects { get { return scene.Where(g => !g.destroyed); } }

        internal static IEnumerable<GameObject> Live() { return scene.Where(g => !g.destroyed && g.activeInHierarchy).ToList(); }

        /// <summary>Takes an object and its children out of the scene: a prefab that scripts instantiate.</summary>
        public static GameObject Prefab(GameObject prefab)
        {
            prefab.inScene = false;
            scene.Remove(prefab);
            foreach (var child in prefab.transform.children)
                Prefab(child.gameObject);
            return prefab;
        }

        /// <summary>Queues work for the main thread, done at the start of the next frame.</summary>
        public static void Post(Action action) { posted.Enqueue(action); }

        /// <summary>Loads a level at once, as the player does at start.</summary>
        public static void Load(int index)
        {
            pendingLevel = index;
            LoadPending();
        }

        /// <summary>Ends everything: no objects, routines, input or time; the network is closed.</summary>
        public static void Reset()
        {
            Network.Disconnect();
            MasterServer.UnregisterHost();
            MasterServer.Clear();
            Action ignored;
            while (posted.TryDequeue(out ignored)) { }
            foreach (var g in scene)
                g.destroyed = true;
            scene.Clear();
            destroyQueue.Clear();
            routines.Clear();
            started.Clear();
            touching.Clear();
            Buttons.Clear();
            Input.touch = null;
            Input.keys.Clear();
            Input.acceleration = Vector3.zero;
            click = null;
            pendingLevel = null;
            level = -1;
            time = 0;
            frame = 0;
        }

        public static void Touch(float x, float y) { Input.touch = new Touch { position = new Vector2(x, y), phase = TouchPhase.Began }; }
        public static void Hold(KeyCode key) { Input.keys.Add(key); }

        /// <summary>Lifts the finger (the touch is Ended for one frame) and lets go of held keys.</summary>
        public static void Release()
        {
            if (Input.touch.HasValue)
                Input.touch = new Touch { position = Input.touch.Value.position, phase = TouchPhase.Ended };
            Input.keys.Clear();
        }

        /// <summary>Clicks the centre of the button drawn with that label in the last frame.</summary>
        public static bool Click(string label)
        {
            foreach (var b in Buttons)
                if (b.Value == label)
                {
                    click = b.Key.center;
                    return true;
                }
            return false;
        }

        internal static bool Button(Rect r, string label)
        {
            drawing.Add(new KeyValuePair<Rect, string>(r, label));
            if (click.HasValue && r.Contains(click.Value))
            {
                click = null;
                return true;
            }
            return false;
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameSeconds);
            for (int i = 0; i < frames; i++)
                Frame();
        }

        public static void Frame()
        {
            frame++;
            // Game time advances by exactly FrameSeconds each frame, unlike Unity, where the step
            // follows the real frame rate.
            time = frame * (double)FrameSeconds;
            Action action;
            while (posted.TryDequeue(out action))
                action();
            var live = Live();
            foreach (var c in Components(live))
                if (started.Add(c))
                {
                    var result = Send(c, "Start");
                    if (result is IEnumerator)
                        StartCoroutine((MonoBehaviour)c, (IEnumerator)result);
                }
            var startedNow = Components(live).ToList();
            foreach (var c in startedNow)
                Send(c, "Update");
            // Here FixedUpdate runs once a frame, after Update. Unity runs it before Update, on
            // its own fixed clock, zero or more times a frame.
            foreach (var c in startedNow)
                Send(c, "FixedUpdate");
            // Routines of an inactive object keep stepping here, unlike Unity, where deactivating
            // an object stops its coroutines.
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && r.wake <= time + 1e-6)
                    Step(r);
            CheckTriggers();
            drawing = new List<KeyValuePair<Rect, string>>();
            // OnGUI is sent once a frame here. Unity calls it several times a frame, once for each
            // GUI event such as layout and repaint.
            foreach (var c in Components(Live()))
                Send(c, "OnGUI");
            Buttons = drawing;
            click = null;
            // Sent in every frame here, while Unity calls OnDrawGizmos only in the editor.
            foreach (var c in Components(Live()))
                Send(c, "OnDrawGizmos");
            Network.Serialize();
            foreach (var o in destroyQueue.ToList())
                DestroyNow(o);
            destroyQueue.Clear();
            if (Input.touch.HasValue)
                Input.touch = Input.touch.Value.phase == TouchPhase.Ended ? (Touch?)null
                    : new Touch { position = Input.touch.Value.position, phase = TouchPhase.Stationary };
            if (pendingLevel.HasValue && Loading != null)
                Loading();
            LoadPending();
        }

        static IEnumerable<Component> Components(IEnumerable<GameObject> objects)
        {
            return objects.SelectMany(g => g.components.ToList()).Where(c => !c.destroyed && c.gameObject.activeInHierarchy && c is MonoBehaviour && ((MonoBehaviour)c).enabled);
        }

        /// <summary>Calls the message by name on the component's own type, public or not, as Unity does.</summary>
        internal static object Send(Component c, string message, params object[] args)
        {
            var key = new KeyValuePair<Type, string>(c.GetType(), message);
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
                methods[key] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || c.destroyed)
                return null;
            try
            {
                return m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, an exception in a script is logged and the frame goes on.
                Out.WriteLine("error: " + c.GetType().Name + "." + message + ": " + e.InnerException.Message);
                return null;
            }
        }

        /// <summary>Sends a message to every script of every active object.</summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (var c in Components(Live()))
                Send(c, message, args);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        static void Step(Routine r)
        {
            if (r.owner.destroyed || !r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            var wait = r.body.Current as WaitForSeconds;
            r.wake = time + (wait != null ? wait.seconds : FrameSeconds);
        }

        static void CheckTriggers()
        {
            // Every pair of live colliders is tested with no Rigidbody needed. Unity sends trigger
            // and collision messages only when one of the pair has a Rigidbody.
            var colliders = Live().SelectMany(g => g.components.OfType<Collider>()).Where(c => !c.destroyed).ToList();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    long pair = ((long)Math.Min(a.id, b.id) << 32) | (uint)Math.Max(a.id, b.id);
                    if (!Overlap(a, b) || Related(a.transform, b.transform) || Related(b.transform, a.transform))
                    {
                        touching.Remove(pair);
                        continue;
                    }
                    if (!touching.Add(pair))
                        continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Tell(a, "OnTriggerEnter", b);
                        Tell(b, "OnTriggerEnter", a);
                    }
                    else
                    {
                        Tell(a, "OnCollisionEnter", new Collision(b));
                        Tell(b, "OnCollisionEnter", new Collision(a));
                    }
                }
        }

        static void Tell(Collider c, string message, object arg)
        {
            foreach (var s in Components(new[] { c.gameObject }))
                Send(s, message, arg);
        }

        static bool Related(Transform ancestor, Transform t)
        {
            for (; t != null; t = t.parent)
                if (t == ancestor)
                    return true;
            return false;
        }

        static bool Overlap(Collider a, Collider b)
        {
            // Boxes are centred on the transform and stay axis-aligned: rotation, scale and any
            // collider centre are ignored. Unity's box colliders turn and scale with their object.
            Vector3 d = a.transform.position - b.transform.position;
            Vector3 s = (a.size + b.size) / 2;
            return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
        }

        static void DestroyNow(Object o)
        {
            var g = o as GameObject;
            if (g == null)
            {
                var c = o as Component;
                if (c != null)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                    routines.RemoveAll(r => r.owner == c);
                }
                return;
            }
            if (g.destroyed)
                return;
            foreach (var child in g.transform.children.ToList())
                DestroyNow(child.gameObject);
            g.destroyed = true;
            foreach (var c in g.components)
                c.destroyed = true;
            routines.RemoveAll(r => r.owner.gameObject == g);
            if (g.transform.parent != null)
                g.transform.parent.children.Remove(g.transform);
            scene.Remove(g);
        }

        static bool Kept(GameObject g)
        {
            for (Transform t = g.transform; t != null; t = t.parent)
                if (t.gameObject.kept)
                    return true;
            return false;
        }

        static void LoadPending()
        {
            if (!pendingLevel.HasValue)
                return;
            level = pendingLevel.Value;
            pendingLevel = null;
            foreach (var g in scene.Where(g => !Kept(g)).ToList())
                DestroyNow(g);
            Out.WriteLine("level: " + level);
            Action build;
            if (!Builders.TryGetValue(level, out build))
            {
                Out.WriteLine("level " + level + " has no builder");
                return;
            }
            var before = new HashSet<GameObject>(scene);
            build();
            Awake(scene.Where(g => !before.Contains(g)).ToList());
        }

        static void Awake(List<GameObject> made)
        {
            foreach (var c in Components(made.Where(g => g.activeInHierarchy)))
                Send(c, "Awake");
        }

        /// <summary>Copies the object with its children and components; a field that points into the
        /// original's hierarchy points into the copy's.</summary>
        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Clone(original, map);
            foreach (var pair in map.ToList())
            {
                var from = pair.Key as Component;
                if (from == null || from is Transform)
                    continue;
                // Every instance field, public or private, is copied. Unity's Instantiate copies
                // only serialized fields, so there private and non-serialized fields start at
                // their defaults.
                for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(from);
                        Object mapped;
                        if (value is Object && map.TryGetValue((Object)value, out mapped))
                            value = mapped;
                        f.SetValue(pair.Value, value);
                    }
            }
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Awake(map.Values.OfType<GameObject>().ToList());
            return copy;
        }

        static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name);
            copy.SetActive(original.activeSelf);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var c in original.components.Where(c => !(c is Transform)))
                map[c] = copy.AddComponent(c.GetType());
            foreach (var child in original.transform.children)
            {
                var childCopy = Clone(child.gameObject, map);
                childCopy.transform.parent = copy.transform;
                childCopy.transform.localPosition = child.localPosition;
                childCopy.transform.localRotation = child.localRotation;
            }
            return copy;
        }
    }
}
