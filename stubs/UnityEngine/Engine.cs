// Stand-in for the Unity engine's player loop. The public members are the host side that the example
// and the tests use: run frames, reset the world, register scene builders. Messages (Awake, OnEnable,
// Start, FixedUpdate before the frame's one physics step, Update, LateUpdate, OnDisable, OnDestroy,
// triggers, collisions, Invoke) are found by reflection on private and public methods up the class
// chain, as the engine does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        class PendingInvoke { public MonoBehaviour Target; public string Method; public double Due; public float Rate; }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Object> _toDestroy = new List<Object>();
        static readonly List<PendingInvoke> _invokes = new List<PendingInvoke>();
        static readonly Dictionary<(Type, string, int), MethodInfo> _methods = new Dictionary<(Type, string, int), MethodInfo>();
        static string _sceneToLoad;
        internal static double now;

        /// <summary>Host side: what creates the objects of each scene that SceneManager.LoadScene names.</summary>
        public static readonly Dictionary<string, Action> SceneBuilders = new Dictionary<string, Action>();

        /// <summary>Host side: exceptions thrown by messages; they are logged and the frame goes on.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>Host side: a fresh world: no scene objects, assets, prefs, builders, input or time.</summary>
        public static void Reset()
        {
            foreach (GameObject go in roots.ToList()) DestroyNow(go);
            roots.Clear();
            _toDestroy.Clear();
            _invokes.Clear();
            _sceneToLoad = null;
            SceneBuilders.Clear();
            Exceptions.Clear();
            now = 0;
            Time.deltaTime = 0;
            Time.timeSinceLevelLoad = 0;
            SceneManager.activeScene = "";
            Resources.Clear();
            PlayerPrefs.FilePath = null;
            PlayerPrefs.DeleteAll();
            Input.keys.Clear();
            Random.InitState(0);
            Screen.width = 1920;
            Screen.height = 1080;
            Application.systemLanguage = SystemLanguage.English;
            RenderSettings.ambientLight = default(Color);
        }

        /// <summary>Host side: runs one frame of deltaTime seconds.</summary>
        public static void Frame(float deltaTime = 1f / 60f)
        {
            Time.deltaTime = deltaTime;
            now += deltaTime;
            Time.timeSinceLevelLoad += deltaTime;

            List<Behaviour> pending;
            while ((pending = Live().Where(b => !b.started).ToList()).Count > 0)
            {
                foreach (Behaviour b in pending)
                {
                    b.started = true;
                    if (Alive(b)) Send(b, "Start");
                }
            }
            // FixedUpdate and the physics step run exactly once per frame, with the frame's
            // deltaTime. Unity instead runs them zero or more times per frame on a fixed step
            // (Time.fixedDeltaTime), and inside FixedUpdate Time.deltaTime reads that fixed step
            // rather than the frame's time.
            foreach (Behaviour b in Live().Where(b => b.started).ToList()) if (Alive(b)) Send(b, "FixedUpdate");
            Physics.Step(deltaTime);
            foreach (Behaviour b in Live().Where(b => b.started).ToList()) if (Alive(b)) Send(b, "Update");
            RunInvokes();
            foreach (Behaviour b in Live().Where(b => b.started).ToList()) if (Alive(b)) Send(b, "LateUpdate");

            foreach (Object obj in _toDestroy.ToList()) DestroyNow(obj);
            _toDestroy.Clear();
            Input.keys.Clear();
            if (_sceneToLoad != null) LoadNow();
        }

        /// <summary>Host side: runs frames for the given number of seconds.</summary>
        public static void Run(float seconds, float deltaTime = 1f / 60f)
        {
            for (float t = 0; t < seconds - deltaTime / 2; t += deltaTime) Frame(deltaTime);
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            var stack = new Stack<GameObject>(roots.Where(g => !g.destroyed).Reverse());
            while (stack.Count > 0)
            {
                GameObject go = stack.Pop();
                yield return go;
                for (int i = go.transform.children.Count - 1; i >= 0; i--) stack.Push(go.transform.children[i].gameObject);
            }
        }

        static IEnumerable<Behaviour> Live()
        {
            return SceneObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.components)
                .OfType<Behaviour>().Where(b => b.enabled && b.awoken && !b.destroyed);
        }

        static bool Alive(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        internal static void Send(Component target, string message, params object[] args)
        {
            var key = (target.GetType(), message, args.Length);
            if (!_methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = target.GetType(); t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                }
                _methods[key] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Exceptions.Add(e.InnerException);
                Console.Error.WriteLine(e.InnerException);
            }
        }

        internal static void SendToObject(GameObject go, string message, object arg)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!mb.destroyed && go.activeInHierarchy) Send(mb, message, arg);
            }
        }

        internal static void Awaken(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            if (c is Behaviour b && b.enabled && !b.enableSent && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                b.enableSent = true;
                Send(b, "OnEnable");
            }
        }

        static void Disable(Component c)
        {
            if (!c.enableSent) return;
            c.enableSent = false;
            Send(c, "OnDisable");
        }

        internal static void EnableChanged(Behaviour b)
        {
            if (b.enabled) Awaken(b);
            else Disable(b);
        }

        /// <summary>The object went active or inactive in the hierarchy: its subtree gets the messages.</summary>
        internal static void ActivityChanged(GameObject go, bool active)
        {
            if (!go.InScene) return;
            foreach (GameObject g in Subtree(go, true))
            {
                foreach (Component c in g.components.ToList())
                {
                    if (active) Awaken(c);
                    else Disable(c);
                }
            }
        }

        static IEnumerable<GameObject> Subtree(GameObject go, bool top)
        {
            if (!top && !go.activeSelf) yield break;
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                foreach (GameObject g in Subtree(child.gameObject, false)) yield return g;
        }

        internal static void DestroyLater(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !_toDestroy.Contains(obj)) _toDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToList()) DestroyComponent(c);
                go.destroyed = true;
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                roots.Remove(go);
            }
            else if (obj is Transform t)
            {
                DestroyNow(t.gameObject);
            }
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c.gameObject.InScene)
            {
                Disable(c);
                if (c.awoken) Send(c, "OnDestroy");
            }
            c.destroyed = true;
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float delay, float rate)
        {
            _invokes.Add(new PendingInvoke { Target = target, Method = method, Due = now + delay, Rate = rate });
        }

        static void RunInvokes()
        {
            foreach (PendingInvoke inv in _invokes.ToList())
            {
                if (inv.Target.destroyed)
                {
                    _invokes.Remove(inv);
                    continue;
                }
                if (inv.Due > now + 1e-6 || !inv.Target.gameObject.activeInHierarchy) continue;
                if (inv.Rate > 0) inv.Due += inv.Rate;
                else _invokes.Remove(inv);
                Send(inv.Target, inv.Method);
            }
        }

        internal static void RequestLoad(string scene) { _sceneToLoad = scene; }

        static void LoadNow()
        {
            string scene = _sceneToLoad;
            _sceneToLoad = null;
            foreach (GameObject go in roots.ToList()) DestroyNow(go);
            _invokes.Clear();
            SceneManager.activeScene = scene;
            Time.timeSinceLevelLoad = 0;
            if (SceneBuilders.TryGetValue(scene, out Action build)) build();
        }

        /// <summary>Copies a hierarchy: the values that the engine would serialize are copied (other fields keep
        /// what the constructor gave them), and references into it point at the copies.</summary>
        internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation, out Dictionary<Object, Object> map)
        {
            map = new Dictionary<Object, Object>();
            var pairs = new List<(Component, Component)>();
            GameObject root = CopyTree(source, null, map, pairs);
            root.name = source.name + "(Clone)";
            foreach ((Component from, Component to) in pairs) CopyFields(from, to, map);
            root.transform.position = position;
            root.transform.rotation = rotation;
            roots.Add(root);
            if (root.activeInHierarchy) ActivityChanged(root, true);
            return root;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(source.name, false) { tag = source.tag };
            go.SetActiveSilently(source.activeSelf);
            if (source.transform is RectTransform) go.transform.BecomeRect();
            map[source] = go;
            foreach (Component c in source.components.Where(c => !c.destroyed))
            {
                Component copy = c is Transform ? go.transform : (Component)Activator.CreateInstance(c.GetType(), true);
                if (!(c is Transform)) go.Attach(copy);
                map[c] = copy;
                pairs.Add((c, copy));
            }
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            if (parent != null) go.transform.AddChild(parent);
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go.transform, map, pairs);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Type ft = f.FieldType;
                    // Unity's Instantiate copies only serialized fields (public or marked
                    // SerializeField) and does copy List<T> and serializable classes. This copies
                    // every instance field, private or not, whose type is a value type, string,
                    // array or engine object. All other reference fields, lists included, keep
                    // what the new instance's constructor gave them.
                    if (!ft.IsValueType && ft != typeof(string) && !ft.IsArray && !typeof(Object).IsAssignableFrom(ft)) continue;
                    f.SetValue(to, MapValue(f.GetValue(from), map));
                }
            }
        }

        static object MapValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(MapValue(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }
    }
}
