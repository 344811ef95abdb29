// Not a Unity API: the host's hook into the Unity stand-in. It keeps the live objects, sends the
// MonoBehaviour messages, runs the frame loop (Start, Update, coroutines, invokes, tweens, Spine, triggers, destroys)
// and loads scenes through the builder that the host program (play/) registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static TextWriter Output = Console.Out;
        /// <summary>Builds a scene's objects by name; set by the host program.</summary>
        public static Action<string> SceneBuilder;
        /// <summary>Prefabs by Resources path, built on first load; set by the host program.</summary>
        public static readonly Dictionary<string, Func<GameObject>> Prefabs = new Dictionary<string, Func<GameObject>>();
        public static string SceneName { get; private set; }
        public static bool QuitRequested;
        /// <summary>While above zero, new GameObjects are dormant (a prefab, or a scene being built).</summary>
        public static int Building;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static string pendingScene;

        class InvokeEntry { public MonoBehaviour owner; public string method; public float at, rate; }

        public static void Log(string line) { Output.WriteLine(line); }

        /// <summary>Destroys every object, DontDestroyOnLoad ones too, and forgets all pending work.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear();
            pendingScene = null; SceneName = null; QuitRequested = false; Building = 0;
            Resources.Clear();
            Time.Reset();
            Input.Reset();
            DG.Tweening.DOTween.KillAll();
        }

        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.dontDestroy && !go.dormant) DestroyNow(go);
            SceneName = name;
            Log("[scene] " + name);
            Building++;
            List<GameObject> before = new List<GameObject>(objects);
            try { SceneBuilder?.Invoke(name); }
            finally { Building--; }
            foreach (GameObject go in objects.ToArray())
                if (!before.Contains(go) && go.dormant && !go.isPrefab) { go.dormant = false; }
            foreach (GameObject go in objects.ToArray())
                if (!before.Contains(go) && go.transform.parent == null && !go.isPrefab) WakeTree(go);
        }

        internal static void RequestScene(string name) { pendingScene = name; }

        /// <summary>One frame of dt seconds of game time (scaled by Time.timeScale).</summary>
        public static void Step(float dt)
        {
            Time.Advance(dt);
            StartNew();
            // Only Update is sent each frame; FixedUpdate and LateUpdate, which Unity also sends,
            // are never called here.
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.destroyed && mb.started && mb.isActiveAndEnabled) CallMessage(mb, "Update", null);
            }
            RunCoroutines();
            RunInvokes();
            DG.Tweening.DOTween.Tick(Time.deltaTime, Time.unscaledDeltaTime);
            Spine.Unity.SkeletonAnimation.TickAll(Time.deltaTime);
            StartNew();   // those made during the frame start before they meet triggers
            // Trigger messages come after Update, coroutines, tweens and Spine here, where Unity
            // sends them during its physics step before Update.
            Physics2D.TriggerPass();
            EndOfFrame();
            Input.EndFrame();
        }

        static void StartNew()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.destroyed && !mb.started && mb.isActiveAndEnabled) { mb.started = true; CallMessage(mb, "Start", null); }
            }
        }

        /// <summary>Processes due destroys and a requested scene load, as at a frame's end.</summary>
        public static void EndOfFrame()
        {
            for (int i = 0; i < destroys.Count; i++)
            {
                if (destroys[i].Value > Time.time) continue;
                Object o = destroys[i].Key;
                destroys.RemoveAt(i--);
                if (o is GameObject go) DestroyNow(go);
                else if (o is Component c) DestroyComponent(c);
            }
            if (pendingScene != null)
            {
                string s = pendingScene;
                pendingScene = null;
                LoadScene(s);
            }
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static void ScheduleDestroy(Object o, float t)
        {
            destroys.Add(new KeyValuePair<Object, float>(o, Time.time + t));
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            bool active = go.activeInHierarchy && !go.dormant;
            foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.awoken)
                {
                    if (active && mb.enabledValue) CallMessage(mb, "OnDisable", null);
                    CallMessage(mb, "OnDestroy", null);
                }
            }
            foreach (Component c in go.components) Forget(c);
            if (go.transform.parentValue != null) go.transform.parentValue.children.Remove(go.transform);
            go.destroyed = true;
            objects.Remove(go);
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb && mb.awoken)
            {
                if (mb.isActiveAndEnabled) CallMessage(mb, "OnDisable", null);
                CallMessage(mb, "OnDestroy", null);
            }
            Forget(c);
            c.gameObject.components.Remove(c);
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour mb)
            {
                behaviours.Remove(mb);
                StopCoroutines(mb);
                CancelInvoke(mb, null);
            }
        }

        /// <summary>Awake then OnEnable for one component of an active object.</summary>
        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.awoken) return;
            mb.awoken = true;
            behaviours.Add(mb);
            CallMessage(mb, "Awake", null);
            if (!mb.destroyed && mb.enabledValue && mb.gameObject.activeInHierarchy) CallMessage(mb, "OnEnable", null);
        }

        /// <summary>Wakes every active component of a tree, parents first, as a scene load or Instantiate does.</summary>
        internal static void WakeTree(GameObject go)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) Wake(c);
            foreach (Transform child in go.transform.children.ToArray()) WakeTree(child.gameObject);
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                if (active)
                {
                    if (!mb.awoken) Wake(mb);
                    else if (mb.enabledValue) CallMessage(mb, "OnEnable", null);
                }
                else if (mb.awoken)
                {
                    if (mb.enabledValue) CallMessage(mb, "OnDisable", null);
                    StopCoroutines(mb);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelfValue) ActiveChanged(child.gameObject, active);
        }

        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in objects) if (!go.dormant && go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject Find(string name)
        {
            // Compares the whole name, so a path such as "Parent/Child" finds nothing here, unlike
            // Unity's GameObject.Find, which resolves such paths.
            foreach (GameObject go in objects) if (!go.dormant && go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>The live objects, in creation order.</summary>
        public static IEnumerable<GameObject> Objects
        {
            get { foreach (GameObject go in objects.ToArray()) if (!go.dormant && !go.destroyed) yield return go; }
        }

        /// <summary>Sends a message to every live behaviour, as Unity does for OnApplicationPause/Quit.</summary>
        public static void Broadcast(string message, object value)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray()) if (!mb.destroyed) CallMessage(mb, message, value);
        }

        // ---- reflection ----
        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

        internal static MethodInfo FindMethod(Type t, string name)
        {
            string key = t.FullName + "." + name;
            if (methodCache.TryGetValue(key, out MethodInfo m)) return m;
            for (Type x = t; x != null && m == null; x = x.BaseType)
            {
                foreach (MethodInfo mi in x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; if (mi.GetParameters().Length == 0) break; }
                }
            }
            methodCache[key] = m;
            return m;
        }

        internal static bool CallMessage(Component c, string name, object value)
        {
            MethodInfo m = FindMethod(c.GetType(), name);
            if (m == null) return false;
            object result;
            try { result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return true; }
            if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine);
            return true;
        }

        // ---- coroutines and invokes ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            Resume(co);
            if (!co.done) coroutines.Add(co);
            return co;
        }

        static void Resume(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { co.done = true; return; }
            // Any yielded value but WaitForSeconds, such as a nested IEnumerator, a Coroutine or
            // WaitForEndOfFrame, resumes on the next frame here, where Unity waits for the nested
            // routine to finish or for the end of the frame.
            co.resumeAt = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
            co.resumeFrame = Time.frameCount + 1;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || co.owner.destroyed) { co.done = true; continue; }
                if (co.resumeAt > Time.time || co.resumeFrame > Time.frameCount || !co.owner.gameObject.activeInHierarchy) continue;
                Resume(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine co in coroutines) if (co.owner == owner && co.routine == routine) co.done = true;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines) if (ReferenceEquals(co.owner, owner)) co.done = true;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            invokes.Add(new InvokeEntry { owner = owner, method = method, at = Time.time + time, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => ReferenceEquals(i.owner, owner) && (method == null || i.method == method));
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (e.owner.destroyed) { invokes.Remove(e); continue; }
                if (e.at > Time.time || !e.owner.gameObject.activeInHierarchy) continue;
                if (e.rate < 0f) invokes.Remove(e); else e.at += Math.Max(e.rate, 1e-4f);
                CallMessage(e.owner, e.method, null);
            }
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
            GameObject copy = CloneTree(source, map, source.name + "(Clone)");
            if (parent != null) copy.transform.SetParent(parent, false);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Value is Component c && !(c is Transform)) CopyFields(pair.Key, c, map);
            if (Building == 0) WakeTree(copy);
            return original is GameObject ? copy : map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, string name)
        {
            GameObject copy = new GameObject(name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelfValue = source.activeSelfValue;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType());
                nc.gameObjectValue = copy;
                copy.components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject cc = CloneTree(child.gameObject, map, child.gameObject.name);
                cc.transform.parentValue = copy.transform;
                copy.transform.children.Add(cc.transform);
            }
            return copy;
        }

        static readonly Assembly stubAssembly = typeof(Host).Assembly;

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                bool stub = t.Assembly == stubAssembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name == "gameObjectValue" || f.Name == "awoken" || f.Name == "started" || f.Name == "destroyed") continue;
                    if (f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    if (!stub && ((!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || !Serializable(f.FieldType))) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map, stub));
                }
            }
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, bool shallow)
        {
            if (v is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (v is Array a && !shallow)
            {
                Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, false), i);
                return na;
            }
            if (v is IList list && v.GetType().IsGenericType && !shallow)
            {
                IList nl = (IList)Activator.CreateInstance(v.GetType());
                foreach (object item in list) nl.Add(CopyValue(item, map, false));
                return nl;
            }
            if (v != null && !shallow && v.GetType().IsClass && !(v is string))
            {
                object nv = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(v.GetType());
                CopyFields(v, nv, map);
                return nv;
            }
            return v;
        }

        /// <summary>Unity's rule for the fields that Instantiate copies.</summary>
        static bool Serializable(Type t)
        {
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            // Every value type passes here, where Unity copies a custom struct only when it is
            // marked Serializable.
            if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            return t.IsClass && (t.Attributes & TypeAttributes.Serializable) != 0 && t.Assembly != typeof(object).Assembly;
        }

        class ReferenceComparer : IEqualityComparer<Object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();
            public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(Object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
        }
    }
}
