// Stand-in for the Unity player loop: what the native engine does between the scripts' calls.
// It keeps the scene's objects, calls Awake/OnEnable/Start/Update/LateUpdate/OnDisable/OnDestroy
// in Unity's order, runs Invoke and coroutines on game time, destroys at the end of a frame,
// copies objects for Instantiate and loads scenes (empty: the scenes are not in the repository).
// Host is the host's side of it: set the folders, step frames, reset between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>dataPath is the project's Assets folder; resources default to dataPath/Resources.</summary>
        public static void SetFolders(string dataPath, string persistentDataPath, string resourcesPath = null)
        {
            Application.dataPath = dataPath;
            Application.persistentDataPath = persistentDataPath;
            Resources.root = resourcesPath ?? System.IO.Path.Combine(dataPath, "Resources");
        }

        /// <summary>One frame of <paramref name="seconds"/> real time; nothing runs once the game has quit.</summary>
        public static void Step(float seconds = 1f / 60f)
        {
            if (!Application.quitRequested)
            {
                Engine.Frame(seconds);
            }
        }

        /// <summary>Steps frames until <paramref name="seconds"/> of real time have passed or the game quits.</summary>
        public static void Run(float seconds, float frame = 1f / 60f)
        {
            for (float t = 0f; t < seconds && !Application.quitRequested; t += frame)
            {
                Step(frame);
            }
        }

        public static bool QuitRequested
        {
            get { return Application.quitRequested; }
        }

        /// <summary>Destroys every object, forgets what was scheduled and loaded, and restarts the clock.</summary>
        public static void Reset()
        {
            Engine.Reset();
        }
    }

    internal static class Engine
    {
        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
            public float repeat;
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object wait;
            public int frame;
            public float until;
            public bool done;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static string pendingScene;

        internal static IEnumerable<GameObject> Scene()
        {
            return objects.Where(o => !o.destroyed).ToArray();
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static void IntoAsset(GameObject go)
        {
            foreach (Transform t in go.transform.Walk())
            {
                t.gameObject.isAsset = true;
                objects.Remove(t.gameObject);
                behaviours.RemoveAll(b => b.go == t.gameObject);
            }
        }

        internal static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
            objects.Clear();
            behaviours.Clear();
            invokes.Clear();
            routines.Clear();
            destroys.Clear();
            loads.Clear();
            pendingScene = null;
            Resources.cache.Clear();
            Time.Reset();
            Application.quitRequested = false;
            Application.loadedLevelName = string.Empty;
        }

        // ---- messages ----

        static MethodInfo Method(Type type, string name, bool parameterless)
        {
            string key = type.FullName + "." + name + parameterless;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && (!parameterless || x.GetParameters().Length == 0));
                }
                methods[key] = m;
            }
            return m;
        }

        internal static object CallMessage(Behaviour b, string name, bool required = false)
        {
            MethodInfo m = Method(b.GetType(), name, true);
            if (m == null)
            {
                if (required)
                {
                    Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + name + " couldn't be called.");
                }
                return null;
            }
            try
            {
                return m.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        static void Activate(Behaviour b)
        {
            if (b.destroyed || !b.go.activeInHierarchy)
            {
                return;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                CallMessage(b, "Awake");
            }
            if (b.isEnabled && !b.onEnableCalled && !b.destroyed && b.go.activeInHierarchy)
            {
                b.onEnableCalled = true;
                CallMessage(b, "OnEnable");
            }
        }

        static void Deactivate(Behaviour b, bool stopRoutines)
        {
            if (b.onEnableCalled)
            {
                b.onEnableCalled = false;
                CallMessage(b, "OnDisable");
            }
            if (stopRoutines)
            {
                StopCoroutines(b as MonoBehaviour);
            }
        }

        internal static void Added(Component c)
        {
            foreach (RequireComponent r in c.GetType().GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (r.type != null && c.go.GetComponent(r.type) == null)
                {
                    c.go.AddComponent(r.type);
                }
            }
            Behaviour b = c as Behaviour;
            if (b != null && !c.go.isAsset)
            {
                behaviours.Add(b);
                Activate(b);
            }
        }

        internal static void ActiveChanged(GameObject go, bool before)
        {
            if (go.isAsset || go.activeInHierarchy == before)
            {
                return;
            }
            foreach (Transform t in go.transform.Walk())
            {
                foreach (Component c in t.gameObject.components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b == null)
                    {
                        continue;
                    }
                    if (before)
                    {
                        Deactivate(b, true);
                    }
                    else
                    {
                        Activate(b);
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.go == null || b.go.isAsset || !b.go.activeInHierarchy)
            {
                return;
            }
            if (b.isEnabled)
            {
                Activate(b);
            }
            else
            {
                Deactivate(b, false);
            }
        }

        // ---- the frame ----

        internal static void Frame(float seconds)
        {
            Time.Advance(seconds);
            foreach (Behaviour b in behaviours.ToArray())
            {
                MonoBehaviour mb = b as MonoBehaviour;
                if (mb != null && !mb.started && mb.onEnableCalled && !mb.destroyed && !DestroyAsked(mb))
                {
                    mb.started = true;
                    IEnumerator r = CallMessage(mb, "Start") as IEnumerator;
                    if (r != null)
                    {
                        StartCoroutine(mb, r);
                    }
                }
            }
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (b.onEnableCalled && !b.destroyed)
                {
                    MonoBehaviour mb = b as MonoBehaviour;
                    if (mb == null)
                    {
                        b.Tick(Time.deltaTime);
                    }
                    else if (mb.started)
                    {
                        CallMessage(b, "Update");
                    }
                }
            }
            RunInvokes();
            foreach (Routine r in routines.ToArray())
            {
                if (!r.done && r.wait != (object)typeof(WaitForEndOfFrame) && Ready(r))
                {
                    Advance(r);
                }
            }
            foreach (Behaviour b in behaviours.ToArray())
            {
                MonoBehaviour mb = b as MonoBehaviour;
                if (mb != null && mb.started && mb.onEnableCalled && !mb.destroyed)
                {
                    CallMessage(b, "LateUpdate");
                }
            }
            foreach (Routine r in routines.ToArray())
            {
                if (!r.done && r.wait == (object)typeof(WaitForEndOfFrame))
                {
                    Advance(r);
                }
            }
            routines.RemoveAll(r => r.done);
            foreach (KeyValuePair<Object, float> d in destroys.ToArray())
            {
                if (d.Value <= Time.time)
                {
                    destroys.Remove(d);
                    DestroyNow(d.Key);
                }
            }
            behaviours.RemoveAll(b => b.destroyed);
            foreach (AsyncOperation op in loads.ToArray())
            {
                // Progress here rises by a fixed 0.3 per frame, so from 0 a load reaches 0.9 on
                // its third frame and finishes that frame if activation is allowed. In Unity
                // progress follows the real loading, and it likewise holds at 0.9 while
                // allowSceneActivation is false.
                op.progress = Math.Min(0.9f, op.progress + 0.3f);
                if (op.progress >= 0.9f && op.allowSceneActivation)
                {
                    loads.Remove(op);
                    pendingScene = op.scene;
                    op.progress = 1f;
                    op.isDone = true;
                }
            }
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadNow(scene);
            }
        }

        internal static void LoadScene(string name)
        {
            pendingScene = name;
        }

        static void LoadNow(string name)
        {
            Console.WriteLine("[scene] " + name + " asked for; scenes are not in the repository, so it loads empty");
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad)
                {
                    DestroyNow(go);
                }
            }
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            Application.loadedLevelName = name;
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.OrderBy(x => x.due).ToArray())
            {
                if (!invokes.Contains(i) || i.due > Time.time)
                {
                    continue;
                }
                if (i.owner.destroyed)
                {
                    invokes.Remove(i);
                    continue;
                }
                if (i.repeat < 0f)
                {
                    invokes.Remove(i);
                }
                else
                {
                    i.due = Time.time + Math.Max(i.repeat, 0f);
                }
                CallMessage(i.owner, i.method, true);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e)
        {
            Routine r = new Routine { owner = owner };
            if (e == null)
            {
                r.done = true;
                return new Coroutine(r);
            }
            r.stack.Push(e);
            routines.Add(r);
            Advance(r);
            return new Coroutine(r);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Routine r in routines)
            {
                if (r.owner == (object)owner)
                {
                    r.done = true;
                }
            }
        }

        static bool Ready(Routine r)
        {
            if (r.owner.destroyed)
            {
                r.done = true;
                return false;
            }
            object w = r.wait;
            if (w is WaitForSeconds)
            {
                return Time.time >= r.until;
            }
            if (w is Coroutine)
            {
                return ((Coroutine)w).routine.done;
            }
            if (w is AsyncOperation)
            {
                return ((AsyncOperation)w).isDone;
            }
            return Time.frameCount > r.frame;
        }

        static void Advance(Routine r)
        {
            while (!r.done)
            {
                IEnumerator top = r.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    r.done = true;
                    return;
                }
                if (!moved)
                {
                    r.stack.Pop();
                    if (r.stack.Count == 0)
                    {
                        r.done = true;
                    }
                    continue;
                }
                object cur = top.Current;
                if (cur is IEnumerator)
                {
                    r.stack.Push((IEnumerator)cur);
                    continue;
                }
                r.frame = Time.frameCount;
                r.wait = cur is WaitForEndOfFrame ? typeof(WaitForEndOfFrame) : cur;
                if (cur is WaitForSeconds)
                {
                    r.until = Time.time + ((WaitForSeconds)cur).seconds;
                }
                return;
            }
        }

        // ---- Destroy ----

        internal static void ScheduleDestroy(Object obj, float t)
        {
            destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
            obj.destroyAsked |= t <= 0f;
        }

        // As in Unity, a script whose object was destroyed before its first frame never starts.
        static bool DestroyAsked(MonoBehaviour mb)
        {
            if (mb.destroyAsked)
            {
                return true;
            }
            for (Transform t = mb.transform; t != null; t = t.parent)
            {
                if (t.gameObject.destroyAsked)
                {
                    return true;
                }
            }
            return false;
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            Component c = obj as Component;
            if (go != null)
            {
                Transform[] tree = go.transform.Walk().ToArray();
                foreach (Transform t in tree)
                {
                    foreach (Component x in t.gameObject.components.ToArray())
                    {
                        if (x is Behaviour)
                        {
                            Deactivate((Behaviour)x, true);
                        }
                    }
                }
                foreach (Transform t in tree)
                {
                    foreach (Component x in t.gameObject.components.ToArray())
                    {
                        Behaviour b = x as Behaviour;
                        if (b != null && b.awoken)
                        {
                            CallMessage(b, "OnDestroy");
                        }
                        x.destroyed = true;
                    }
                    t.gameObject.destroyed = true;
                }
                if (go.transform.parentT != null)
                {
                    go.transform.parentT.children.Remove(go.transform);
                }
                objects.RemoveAll(o => o.destroyed);
            }
            else if (c != null && !(c is Transform))
            {
                Behaviour b = c as Behaviour;
                if (b != null)
                {
                    Deactivate(b, true);
                    if (b.awoken)
                    {
                        CallMessage(b, "OnDestroy");
                    }
                }
                c.destroyed = true;
                c.go.components.Remove(c);
            }
            else if (c == null)
            {
                obj.destroyed = true;
            }
        }

        // ---- Instantiate ----

        static readonly object Skip = new object();

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                // An Object that is neither a GameObject nor a Component comes back as the same
                // instance here, not copied; Unity's Instantiate returns a new copy of such an
                // object.
                return original;
            }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CloneTree(src, null, map, pairs);
            foreach (KeyValuePair<Component, Component> p in pairs)
            {
                CopyFields(p.Key, p.Value, map);
            }
            copy.name = src.name + "(Clone)";
            copy.transform.localPosition = position ?? src.transform.position;
            copy.transform.localRotation = rotation ?? src.transform.rotation;
            copy.transform.localScale = src.transform.localScale;
            foreach (Transform t in copy.transform.Walk())
            {
                t.gameObject.isAsset = false;
                objects.Add(t.gameObject);
                foreach (Component x in t.gameObject.components)
                {
                    if (x is Behaviour)
                    {
                        behaviours.Add((Behaviour)x);
                    }
                }
            }
            if (copy.activeInHierarchy)
            {
                copy.active = false;
                copy.SetActive(true);
            }
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject go = new GameObject(src.name, true, src.transform is RectTransform);
            go.tag = src.tag;
            go.active = src.active;
            map[src] = go;
            map[src.transform] = go.transform;
            pairs.Add(new KeyValuePair<Component, Component>(src.transform, go.transform));
            if (parent != null)
            {
                go.transform.parentT = parent;
                parent.children.Add(go.transform);
            }
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.go = go;
                go.components.Add(copy);
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
                Behaviour behaviour = c as Behaviour;
                if (behaviour != null)
                {
                    ((Behaviour)copy).isEnabled = behaviour.isEnabled;
                }
            }
            foreach (Transform child in src.transform.children)
            {
                CloneTree(child.gameObject, go.transform, map, pairs);
            }
            return go;
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            bool builtIn = src.GetType().Assembly == typeof(Engine).Assembly;
            for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name == "parentT" || f.Name == "children" || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        continue;
                    }
                    if (!builtIn && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
                    {
                        continue;
                    }
                    object v = CopyValue(f.GetValue(src), map);
                    if (v != Skip)
                    {
                        f.SetValue(dst, v);
                    }
                }
            }
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null)
            {
                return null;
            }
            Object o = v as Object;
            if (o != null)
            {
                object copy;
                return map.TryGetValue(o, out copy) ? copy : o;
            }
            Type t = v.GetType();
            if (t.IsValueType || v is string)
            {
                return v;
            }
            Array items = v as Array;
            if (items != null)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++)
                {
                    object item = CopyValue(items.GetValue(i), map);
                    copy.SetValue(item == Skip ? null : item, i);
                }
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v)
                {
                    object item = CopyValue(e, map);
                    copy.Add(item == Skip ? null : item);
                }
                return copy;
            }
            // Only [Serializable] classes declared outside any namespace are copied deeply. One
            // declared in a namespace gives Skip, so the clone keeps whatever its constructor set,
            // while Unity also copies serializable classes that are in namespaces.
            if (t.IsDefined(typeof(SerializableAttribute), false) && t.Namespace == null)
            {
                object copy = Activator.CreateInstance(t, true);
                CopyFields(v, copy, map);
                return copy;
            }
            return Skip;
        }
    }
}
