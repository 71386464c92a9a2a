// Stand-in for the Unity engine (UnityEngine): the player loop (UnityHost), script messages, coroutines and Instantiate's cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

#pragma warning disable SYSLIB0050 // Unity's serialization rules read [Serializable] and [NonSerialized]

namespace UnityEngine
{
    /// <summary>Plays Unity's part for an example or a test: scenes, frames, screen, platform, input, clicks, settings.</summary>
    public static class UnityHost
    {
        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Type> s_javaClasses = new Dictionary<string, Type>();
        static readonly List<KeyValuePair<Object, float>> s_pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Queue<string[]> s_messages = new Queue<string[]>();
        static readonly Queue<Vector2> s_clicks = new Queue<Vector2>();
        static string s_pendingLevel;
        static string s_playerPrefsPath;

        internal static bool InFrame;
        internal static bool MouseHeld, MouseHeldLastFrame;
        internal static Vector3 MousePosition;
        internal static Vector2? CurrentClick;
        internal static float FixedAccumulator;

        /// <summary>Host named in a WWW url -> "127.0.0.1:port".</summary>
        public static Dictionary<string, string> WwwHostMap = new Dictionary<string, string>();

        /// <summary>What the last OnGUI pass drew: kind "Box"/"Label"/"Button", rect in GUI coordinates (y down), text.</summary>
        public static IReadOnlyList<(string kind, Rect rect, string text)> GuiControls { get; private set; } = new List<(string, Rect, string)>();

        /// <summary>Exceptions thrown by script messages, coroutines and invokes (each is also logged, as Unity does); cleared by Reset.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>The PlayerPrefs file; default Application.persistentDataPath + "/PlayerPrefs.txt".</summary>
        public static string PlayerPrefsPath
        {
            get { return s_playerPrefsPath ?? System.IO.Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
            set { s_playerPrefsPath = value; }
        }

        public static void RegisterScene(string name, Action build) { s_scenes[name] = build; }
        internal static bool HasScene(string name) { return name != null && s_scenes.ContainsKey(name); }

        public static void RegisterJavaClass(string javaName, Type type) { lock (s_javaClasses) s_javaClasses[javaName] = type; }
        internal static Type JavaClass(string javaName)
        {
            lock (s_javaClasses) { Type t; return s_javaClasses.TryGetValue(javaName, out t) ? t : null; }
        }

        public static void SetScreen(int width, int height)
        {
            Screen.s_width = width;
            Screen.s_height = height;
            Screen.s_orientation = height >= width ? ScreenOrientation.Portrait : ScreenOrientation.LandscapeLeft;
        }

        public static void SetPlatform(RuntimePlatform p) { Application.s_platform = p; }

        /// <summary>Mouse button 0 state and position (screen pixels, y up). The button is seen held in the next frame.</summary>
        public static void SetMouse(bool buttonDown, float x, float y)
        {
            MouseHeld = buttonDown;
            MousePosition = new Vector3(x, y, 0f);
        }

        /// <summary>Clicks at (x, y) in GUI coordinates (y down) in the next OnGUI pass.</summary>
        public static void QueueClick(float x, float y) { lock (s_clicks) s_clicks.Enqueue(new Vector2(x, y)); }

        /// <summary>Queued; delivered at the next frame to the components of the active GameObject with that name.</summary>
        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            lock (s_messages) s_messages.Enqueue(new[] { objectName, methodName, message });
        }

        /// <summary>Sends OnApplicationPause(paused) to every active behaviour.</summary>
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in ActiveBehaviours(false)) Lifecycle.Call(mb, "OnApplicationPause", paused);
        }

        /// <summary>Sends OnApplicationQuit to every active behaviour and saves PlayerPrefs.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour mb in ActiveBehaviours(false)) Lifecycle.Call(mb, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        /// <summary>Destroys every object (DontDestroyOnLoad ones too) and clears messages, input, clicks and time.</summary>
        public static void Reset()
        {
            foreach (GameObject go in AllGameObjects())
                if (Object.IsAlive(go) && go.transform.parent == null) go.DestroyNow();
            s_objects.Clear();
            s_pendingDestroy.Clear();
            Scheduler.Clear();
            lock (s_messages) s_messages.Clear();
            lock (s_clicks) s_clicks.Clear();
            s_pendingLevel = null;
                        MouseHeld = MouseHeldLastFrame = false;
            MousePosition = Vector3.zero;
            CurrentClick = null;
            GuiControls = new List<(string, Rect, string)>();
            Time.s_time = Time.s_realtime = Time.s_deltaTime = 0f;
            Time.s_frameCount = 0;
            Time.timeScale = 1f;
            FixedAccumulator = 0f;
            Exceptions.Clear();
            InFrame = false;
        }

        /// <summary>Runs frames: queued UnitySendMessage, Start, Update, coroutines, Invoke, FixedUpdate, LateUpdate, OnGUI, pending Destroy and LoadLevel.</summary>
        public static void Step(int frames = 1, float deltaTime = 1f / 60f)
        {
            for (int i = 0; i < frames; i++) Frame(deltaTime);
        }

        static void Frame(float dt)
        {
            InFrame = true;
            try
            {
                Time.s_frameCount++;
                Time.s_realtime += dt;
                Time.s_deltaTime = dt * Time.timeScale;
                Time.s_time += Time.s_deltaTime;

                MouseHeldLastFrame = MouseHeld;

                DeliverMessages();

                foreach (MonoBehaviour mb in ActiveBehaviours(true))
                    if (!mb.m_started && Runs(mb)) { mb.m_started = true; Lifecycle.Call(mb, "Start"); }

                foreach (MonoBehaviour mb in ActiveBehaviours(true))
                    if (mb.m_started && Runs(mb)) Lifecycle.Call(mb, "Update");

                Scheduler.Tick();

                // FixedUpdate runs here after Update, coroutines and Invoke, as zero or more steps
                // of fixedDeltaTime, while Unity runs its fixed steps before Update. Example at 60
                // fps with fixedDeltaTime 0.02: the accumulator holds 0.0167 after frame one, so
                // no step runs, and 0.0333 after frame two, so one step runs and 0.0133 is carried
                // over.
                FixedAccumulator += Time.s_deltaTime;
                float fdt = Time.fixedDeltaTime > 0f ? Time.fixedDeltaTime : 0.02f;
                float saved = Time.s_deltaTime;
                while (FixedAccumulator >= fdt - 1e-6f)
                {
                    FixedAccumulator -= fdt;
                    Time.s_deltaTime = fdt;
                    foreach (MonoBehaviour mb in ActiveBehaviours(true))
                        if (mb.m_started && Runs(mb)) Lifecycle.Call(mb, "FixedUpdate");
                }
                Time.s_deltaTime = saved;

                foreach (MonoBehaviour mb in ActiveBehaviours(true))
                    if (mb.m_started && Runs(mb)) Lifecycle.Call(mb, "LateUpdate");

                // At most one queued click is taken per frame, and it lives only for this frame's
                // OnGUI pass; any further queued clicks wait for later frames.
                lock (s_clicks) CurrentClick = s_clicks.Count > 0 ? s_clicks.Dequeue() : (Vector2?)null;
                GUI.BeginPass();
                // OnGUI is called once per frame here, while Unity calls it once for each GUI
                // event, such as layout, repaint and input.
                foreach (MonoBehaviour mb in ActiveBehaviours(true))
                    if (Runs(mb)) Lifecycle.Call(mb, "OnGUI");
                GuiControls = GUI.EndPass();
                CurrentClick = null;

                FlushDestroys(false);
            }
            finally { InFrame = false; }

            if (s_pendingLevel != null)
            {
                string level = s_pendingLevel;
                s_pendingLevel = null;
                LoadLevelNow(level);
            }
        }

        static bool Runs(MonoBehaviour mb)
        {
            return Object.IsAlive(mb) && mb.m_enabled && mb.m_awoken && mb.gameObject.activeInHierarchy;
        }

        static void DeliverMessages()
        {
            var msgs = new List<string[]>();
            lock (s_messages) { while (s_messages.Count > 0) msgs.Add(s_messages.Dequeue()); }
            foreach (string[] m in msgs)
            {
                GameObject target = null;
                foreach (GameObject go in s_objects)
                    if (go.name == m[0] && go.activeInHierarchy) { target = go; break; }
                if (target == null) { Debug.LogWarning("UnitySendMessage: object " + m[0] + " not found!"); continue; }
                bool received = false;
                foreach (Component c in target.m_components.ToArray())
                    if (c is MonoBehaviour && Object.IsAlive(c) && Lifecycle.SendMessageTo((MonoBehaviour)c, m[1], m[2])) received = true;
                if (!received) Debug.LogWarning("UnitySendMessage: " + m[0] + " has no receiver for " + m[1]);
            }
        }

        internal static void ScheduleDestroy(Object o, float at) { s_pendingDestroy.Add(new KeyValuePair<Object, float>(o, at)); }

        static void FlushDestroys(bool all)
        {
            var due = new List<Object>();
            for (int i = 0; i < s_pendingDestroy.Count; i++)
            {
                var kv = s_pendingDestroy[i];
                if (all || kv.Value < 0f || kv.Value <= Time.s_time) { due.Add(kv.Key); s_pendingDestroy.RemoveAt(i); i--; }
            }
            foreach (Object o in due) Object.DestroyImmediate(o);
        }

        // ---- levels ----
        internal static void LoadLevel(string name)
        {
            if (!HasScene(name))
            {
                Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            if (InFrame) s_pendingLevel = name;
            else LoadLevelNow(name);
        }

        static void LoadLevelNow(string name)
        {
            FlushDestroys(true);
            foreach (GameObject go in AllGameObjects())
                if (Object.IsAlive(go) && go.transform.parent == null && !go.m_dontDestroyOnLoad) go.DestroyNow();
            s_scenes[name]();
        }

        // ---- registry ----
        internal static void Register(GameObject go) { s_objects.Add(go); }
        internal static void Unregister(GameObject go) { s_objects.RemoveAll(x => ReferenceEquals(x, go)); }
        internal static GameObject[] AllGameObjects() { return s_objects.ToArray(); }

        internal static List<MonoBehaviour> ActiveBehaviours(bool enabledOnly)
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in s_objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_components)
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && mb.m_awoken && (!enabledOnly || mb.m_enabled)) list.Add(mb);
                }
            }
            return list;
        }
    }

    /// <summary>Script messages found by reflection (public or private) and the activation rules.</summary>
    internal static class Lifecycle
    {
        static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.AssemblyQualifiedName + "|" + name + "|" + argCount;
            MethodInfo found;
            lock (s_methods)
            {
                if (s_methods.TryGetValue(key, out found)) return found;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition) { found = m; break; }
                s_methods[key] = found;
            }
            return found;
        }

        internal static void Report(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            UnityHost.Exceptions.Add(e);
            Debug.LogException(e);
        }

        /// <summary>Calls a message with no arguments (or with the given one) if the script has it.</summary>
        internal static bool Call(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, args.Length);
            if (m == null) return false;
            try
            {
                object r = m.Invoke(mb, args.Length == 0 ? null : args);
                // Start, OnEnable... may be coroutines in Unity.
                IEnumerator routine = r as IEnumerator;
                if (routine != null && Object.IsAlive(mb) && mb.gameObject.activeInHierarchy) Scheduler.Start(mb, routine, name);
            }
            catch (Exception e) { Report(e); }
            return true;
        }

        /// <summary>SendMessage: a method with one parameter gets the value; one without parameters is called without.</summary>
        internal static bool SendMessageTo(MonoBehaviour mb, string name, object value)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 1);
            if (m != null && (value == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
                return Call(mb, name, value);
            if (FindMethod(mb.GetType(), name, 0) != null) return Call(mb, name);
            return false;
        }

        internal static void Activate(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || !Object.IsAlive(mb)) return;
            if (!mb.m_awoken)
            {
                mb.m_awoken = true;
                Call(mb, "Awake");
            }
            if (Object.IsAlive(mb) && mb.m_enabled && mb.gameObject.activeInHierarchy) Enable(mb);
        }

        internal static void Enable(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || !mb.m_awoken || mb.m_onEnableCalled) return;
            mb.m_onEnableCalled = true;
            Call(mb, "OnEnable");
        }

        internal static void Disable(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || !mb.m_onEnableCalled) return;
            mb.m_onEnableCalled = false;
            Call(mb, "OnDisable");
        }

        internal static void DestroyBehaviour(MonoBehaviour mb)
        {
            Scheduler.Stop(mb, c => true);
            Scheduler.CancelInvoke(mb, null);
            if (mb.m_awoken && !mb.m_destroyed) Call(mb, "OnDestroy");
        }

        /// <summary>After a SetActive or reparenting: Awake/OnEnable or OnDisable on every object whose activeInHierarchy changed.</summary>
        internal static void HierarchyActiveChanged(GameObject go, bool before)
        {
            bool after = go.activeInHierarchy;
            if (before == after || Cloner.Building) return;
            var affected = new List<GameObject>();
            CollectAffected(go, affected);
            foreach (GameObject g in affected)
                foreach (Component c in g.m_components.ToArray())
                {
                    if (!Object.IsAlive(c)) continue;
                    if (after) { if (g.activeInHierarchy) Activate(c); }
                    else
                    {
                        if (c is Behaviour) Disable((Behaviour)c);
                        if (c is MonoBehaviour) Scheduler.Stop((MonoBehaviour)c, x => true);
                    }
                }
        }

        internal static void CollectAffected(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.m_children.ToArray())
                if (child.gameObject.m_activeSelf) CollectAffected(child.gameObject, list);
        }
    }

    /// <summary>Coroutines and Invoke.</summary>
    internal static class Scheduler
    {
        static readonly List<Coroutine> s_running = new List<Coroutine>();
        class Invocation { public MonoBehaviour Owner; public string Method; public float Due; public float Repeat; }
        static readonly List<Invocation> s_invokes = new List<Invocation>();

        /// <summary>Real seconds a frame waits for a WWW that a coroutine yields (so a request completes "within a frame").</summary>
        internal static int WwwWaitMilliseconds = 10000;

        internal static void Clear() { s_running.Clear(); s_invokes.Clear(); }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var c = new Coroutine { Owner = owner, Root = routine, MethodName = methodName };
            c.Stack.Push(routine);
            s_running.Add(c);
            Advance(c);
            return c;
        }

        static readonly object FrameWait = new object();

        static void Advance(Coroutine c)
        {
            while (!c.Done)
            {
                IEnumerator top = c.Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Lifecycle.Report(e); Finish(c); return; }
                if (c.Done) return; // stopped from inside
                if (!moved)
                {
                    c.Stack.Pop();
                    if (c.Stack.Count == 0) { Finish(c); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator) { c.Stack.Push((IEnumerator)y); continue; }
                if (y is Coroutine && ((Coroutine)y).Done) continue;
                // Any yielded value other than a nested IEnumerator, a Coroutine, WaitForSeconds
                // or WWW resumes on the next frame's Tick, after Update. This includes null and
                // also WaitForEndOfFrame or WaitForFixedUpdate, which Unity resumes at the end of
                // the same frame or after a fixed step.
                c.Waiting = y ?? FrameWait;
                c.WaitFrame = Time.frameCount;
                if (y is WaitForSeconds) c.WaitUntil = Time.time + ((WaitForSeconds)y).m_Seconds;
                return;
            }
        }

        static void Finish(Coroutine c) { c.Done = true; s_running.Remove(c); }

        static bool Ready(Coroutine c)
        {
            object w = c.Waiting;
            if (w is WaitForSeconds) return Time.time >= c.WaitUntil - 1e-5f;
            if (w is WWW)
            {
                WWW www = (WWW)w;
                // A pending WWW blocks the whole frame for up to WwwWaitMilliseconds of real time,
                // where Unity keeps running frames and only polls isDone. A request still
                // unfinished after that wait is checked again on the next Tick.
                if (!www.isDone) www.Wait(WwwWaitMilliseconds);
                return www.isDone;
            }
            if (w is Coroutine) return ((Coroutine)w).Done;
            return c.WaitFrame < Time.frameCount;
        }

        internal static void Tick()
        {
            foreach (Coroutine c in s_running.ToArray())
            {
                if (c.Done) continue;
                if (!Object.IsAlive(c.Owner)) { Finish(c); continue; }
                if (Ready(c)) Advance(c);
            }

            foreach (Invocation inv in s_invokes.ToArray())
            {
                if (!s_invokes.Contains(inv)) continue;
                if (!Object.IsAlive(inv.Owner)) { s_invokes.Remove(inv); continue; }
                if (Time.time < inv.Due - 1e-5f) continue;
                if (inv.Repeat > 0f) inv.Due += inv.Repeat; else s_invokes.Remove(inv);
                if (!Lifecycle.Call(inv.Owner, inv.Method))
                    Debug.LogError("Trying to Invoke method: " + inv.Owner.GetType().Name + "." + inv.Method + " couldn't be called.");
            }
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in s_running.ToArray())
                if (c.Owner == (object)owner && match(c)) Finish(c);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            s_invokes.Add(new Invocation { Owner = owner, Method = method, Due = Time.time + time, Repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_invokes.RemoveAll(i => i.Owner == (object)owner && (method == null || i.Method == method));
        }
        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return s_invokes.Exists(i => i.Owner == (object)owner && (method == null || i.Method == method));
        }
    }

    /// <summary>Object.Instantiate: clones a GameObject with its children and its components' serialized fields.</summary>
    internal static class Cloner
    {
        static int s_building;
        internal static bool Building { get { return s_building > 0; } }

        internal static Object Clone(Object original)
        {
            if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcRoot = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            if (srcRoot == null) return CloneAsset(original);

            var map = new Dictionary<Object, Object>();
            GameObject root;
            s_building++;
            try
            {
                root = CloneTree(srcRoot, null, map);
                foreach (var kv in map)
                    if (kv.Key is Component && !(kv.Key is Transform)) CopyFields(kv.Key, kv.Value, map);
                root.name = srcRoot.name + "(Clone)";
                Transform st = srcRoot.transform;
                root.transform.localPosition = st.position;
                root.transform.localRotation = st.rotation;
                root.transform.localScale = st.localScale;
            }
            finally { s_building--; }

            if (root.activeInHierarchy)
            {
                var affected = new List<GameObject>();
                Lifecycle.CollectAffected(root, affected);
                foreach (GameObject g in affected)
                    foreach (Component c in g.m_components.ToArray())
                        if (Object.IsAlive(c) && g.activeInHierarchy) Lifecycle.Activate(c);
            }
            return map[original];
        }

        static Object CloneAsset(Object original)
        {
            MethodInfo mwc = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
            // MemberwiseClone is shallow, so a cloned asset shares arrays and other referenced
            // objects with its source. A cloned Texture2D shares one pixel array, so SetPixel on
            // either one shows in both, while Unity's Instantiate gives the copy its own data.
            Object copy = (Object)mwc.Invoke(original, null);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name);
            go.m_activeSelf = src.m_activeSelf;
            go.layer = src.layer;
            go.tag = src.tag;
            map[src] = go;
            map[src.transform] = go.transform;
            Transform t = go.transform;
            if (parent != null) { t.m_parent = parent; parent.m_children.Add(t); }
            t.localPosition = src.transform.localPosition;
            t.localRotation = src.transform.localRotation;
            t.localScale = src.transform.localScale;
            foreach (Component c in src.m_components)
            {
                if (c is Transform || !Object.IsAlive(c)) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_gameObject = go;
                if (nc is Behaviour) ((Behaviour)nc).m_enabled = ((Behaviour)c).m_enabled;
                go.m_components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform child in src.transform.m_children)
                CloneTree(child.gameObject, t, map);
            return go;
        }

        static readonly Assembly s_engine = typeof(Object).Assembly;

        static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Assembly == s_engine;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
                    if (!engineType && !IsSerialized(f)) continue;
                    object v;
                    if (TryCloneValue(f.GetValue(src), f.FieldType, map, 0, out v)) f.SetValue(dst, v);
                }
            }
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
            return IsSerializableType(f.FieldType);
        }

        static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface || t.IsGenericType) return false;
            return (t.Attributes & TypeAttributes.Serializable) != 0 && t.Assembly != typeof(object).Assembly;
        }

        static bool TryCloneValue(object v, Type declared, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = v;
            // A null value is copied as null here. Unity's serializer keeps null only for Object
            // references and gives null lists, arrays and serializable class fields a new empty
            // value.
            if (v == null) return IsSerializableType(declared);
            Type t = v.GetType();
            if (v is Object)
            {
                Object mapped;
                if (map.TryGetValue((Object)v, out mapped)) result = mapped;
                return true;
            }
            if (t.IsValueType || v is string) return true;
            if (depth > 7) { result = null; return true; }
            if (t.IsArray)
            {
                Array src = (Array)v;
                Array arr = Array.CreateInstance(t.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++)
                {
                    object e;
                    TryCloneValue(src.GetValue(i), t.GetElementType(), map, depth + 1, out e);
                    arr.SetValue(e, i);
                }
                result = arr;
                return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList src = (IList)v;
                IList list = (IList)Activator.CreateInstance(t);
                Type et = t.GetGenericArguments()[0];
                foreach (object item in src)
                {
                    object e;
                    TryCloneValue(item, et, map, depth + 1, out e);
                    list.Add(e);
                }
                result = list;
                return true;
            }
            if (!IsSerializableType(t)) return false;
            object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor != null) copy = ctor.Invoke(null);
            for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0 || !IsSerialized(f)) continue;
                    object fv;
                    if (TryCloneValue(f.GetValue(v), f.FieldType, map, depth + 1, out fv)) f.SetValue(copy, fv);
                }
            result = copy;
            return true;
        }
    }
}
