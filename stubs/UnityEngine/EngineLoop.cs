// Stand-in for UnityEngine (engine core): the player loop, life cycle, coroutines, Instantiate/Destroy, scenes; the host and tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal List<IEnumerator> stack = new List<IEnumerator>();
        internal string methodName;
        internal bool done;
        internal object waitFor;
        internal float resumeAt;
        internal int resumeFrame;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// Progress is only 0 or 1 here; Unity reports values in between and stops at 0.9 while
        /// allowSceneActivation is false.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        /// <summary>
        /// This defaults to false here, while Unity starts it as true. It is only stored: a queued
        /// load still finishes in the next Step when it is false, whereas Unity holds such a load
        /// with isDone false.
        /// </summary>
        public bool allowSceneActivation { get; set; }
    }

    // Drives the stand-in engine: the host and tests call these.
    public static class EngineLoop
    {
        public static float DeltaTime = 1f / 30f;
        public static bool QuitRequested;
        internal static float time;
        internal static int frame;
        internal static bool building;
        internal static List<GameObject> roots = new List<GameObject>();
        static List<Coroutine> routines = new List<Coroutine>();
        static List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>>();
        static List<KeyValuePair<string, AsyncOperation>> loads = new List<KeyValuePair<string, AsyncOperation>>();
        static Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();

        public static string CurrentScene { get; private set; }

        // Loads the manifest scene whose root object carries the game's StartScene component.
        public static void LoadFirstScene() { LoadScene(Manifest.FirstScene()); }

        public static void LoadScene(string name)
        {
            List<Manifest.Entry> entries;
            if (!Manifest.Scenes.TryGetValue(name, out entries))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not in the manifest.");
                return;
            }
            foreach (GameObject g in roots.ToArray()) if (!g.dontDestroy) DestroyNow(g);
            CurrentScene = name;
            List<GameObject> made = Manifest.Build(entries, null);
            foreach (GameObject g in made) { roots.Add(g); Walk(g, x => { x.inScene = true; return true; }); }
            foreach (GameObject g in made) ActiveChanged(g);
        }

        // For tests: destroys every object (DontDestroyOnLoad ones too) and drops pending work; time goes on.
        public static void Reset()
        {
            foreach (GameObject g in roots.ToArray()) DestroyNow(g);
            routines.Clear();
            destroys.Clear();
            loads.Clear();
            Input.EndFrame();
            QuitRequested = false;
            CurrentScene = null;
        }

        internal static AsyncOperation QueueLoad(string name)
        {
            if (!Manifest.Scenes.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not in the manifest.");
                return null;
            }
            AsyncOperation op = new AsyncOperation();
            loads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
            return op;
        }

        // One frame: Start, Update, coroutines, LateUpdate, due destroys, queued scene loads.
        public static void Step()
        {
            frame++;
            time += DeltaTime;
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject g in roots.ToArray())
                Walk(g, x => { if (!x.activeInHierarchy) return false; live.AddRange(x.GetComponents<MonoBehaviour>()); return true; });
            foreach (MonoBehaviour b in live)
                if (!b.started && b.isActiveAndEnabled && !b.destroyed) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in live)
                if (b.started && b.isActiveAndEnabled && !b.destroyed) Call(b, "Update");
            foreach (Coroutine c in routines.ToArray()) Tick(c);
            routines.RemoveAll(c => c.done);
            foreach (MonoBehaviour b in live)
                if (b.started && b.isActiveAndEnabled && !b.destroyed) Call(b, "LateUpdate");
            foreach (KeyValuePair<float, Object> d in destroys.ToArray())
                if (d.Key <= time) { destroys.Remove(d); DestroyNow(d.Value); }
            while (loads.Count > 0)
            {
                KeyValuePair<string, AsyncOperation> l = loads[0];
                loads.RemoveAt(0);
                LoadScene(l.Key);
                l.Value.isDone = true;
            }
            Input.EndFrame();
        }

        public static void RunFor(float seconds)
        {
            float end = time + seconds - DeltaTime / 2;
            while (time < end && !QuitRequested) Step();
        }

        // NGUI's OnClick delivered to the object, with Input.GetMouseButtonUp(button) true meanwhile; then one frame.
        public static bool Click(string path, int button)
        {
            GameObject g = FindForHost(path);
            if (g == null) { Debug.LogError("click: no object '" + path + "'"); return false; }
            Input.mouseUp[button] = true;
            try { g.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver); }
            finally { Input.mouseUp[button] = false; }
            Step();
            return true;
        }

        // Invokes METHOD (any visibility, 0 or 1 parameter; the argument text is converted) on the object's components.
        public static bool CallMethod(string path, string method, string arg)
        {
            GameObject g = FindForHost(path);
            if (g == null) { Debug.LogError("call: no object '" + path + "'"); return false; }
            foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
            {
                MethodInfo m = FindMethod(b.GetType(), method, arg == null ? null : "");
                if (m == null) continue;
                ParameterInfo[] ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null : new object[] { Convert(arg, ps[0].ParameterType) };
                try { m.Invoke(b, args); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                Step();
                return true;
            }
            Debug.LogError("call: no method '" + method + "' on '" + path + "'");
            return false;
        }

        public static void PressKey(KeyCode key)
        {
            Input.keysDown.Add(key);
            Step();
        }

        public static void Quit()
        {
            foreach (GameObject g in roots.ToArray())
                Walk(g, x => { foreach (MonoBehaviour b in x.GetComponents<MonoBehaviour>()) Call(b, "OnApplicationQuit"); return true; });
            QuitRequested = true;
        }

        // An active object by name or "a/b" path; if none is active, an inactive one.
        public static GameObject FindForHost(string path)
        {
            GameObject g = Find(path);
            if (g != null) return g;
            foreach (GameObject r in roots.ToArray())
            {
                Walk(r, x => { if (g == null && PathMatches(x, path)) g = x; return g == null; });
                if (g != null) return g;
            }
            return null;
        }

        // The scene's active objects as an indented tree, with members named text / spriteName of their components.
        public static string Show()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GameObject r in roots.ToArray()) ShowTree(r, 0, sb);
            return sb.ToString();
        }

        static void ShowTree(GameObject g, int depth, StringBuilder sb)
        {
            if (!g.activeInHierarchy) return;
            sb.Append(' ', depth * 2).Append(g.name);
            foreach (Component c in g.components)
            {
                string text = Member(c, "text"), sprite = Member(c, "spriteName");
                if (!string.IsNullOrEmpty(text)) sb.Append(" \"").Append(text.Replace("\n", "\\n")).Append('"');
                if (!string.IsNullOrEmpty(sprite)) sb.Append(" [").Append(sprite).Append(']');
            }
            sb.Append('\n');
            foreach (Transform t in g.transform.children.ToArray()) ShowTree(t.go, depth + 1, sb);
        }

        static string Member(object o, string name)
        {
            const BindingFlags f = BindingFlags.Instance | BindingFlags.Public;
            PropertyInfo p = o.GetType().GetProperty(name, f);
            if (p != null && p.PropertyType == typeof(string) && p.GetIndexParameters().Length == 0)
            {
                try { return (string)p.GetValue(o); } catch (Exception) { return null; }
            }
            FieldInfo fi = o.GetType().GetField(name, f);
            return fi != null && fi.FieldType == typeof(string) ? (string)fi.GetValue(o) : null;
        }

        // ---------- objects ----------

        internal static bool Walk(GameObject g, Func<GameObject, bool> visit)
        {
            if (!visit(g)) return false;
            foreach (Transform t in g.transform.children.ToArray()) Walk(t.go, visit);
            return true;
        }

        static bool PathMatches(GameObject g, string path)
        {
            bool rooted = path.StartsWith("/");
            string[] parts = path.Trim('/').Split('/');
            Transform t = g.transform;
            for (int i = parts.Length - 1; i >= 0; i--, t = t.parentT)
                if (t == null || t.go.name != parts[i]) return false;
            return !rooted || t == null;
        }

        internal static GameObject Find(string path)
        {
            GameObject found = null;
            foreach (GameObject r in roots.ToArray())
            {
                Walk(r, x =>
                {
                    if (found != null || !x.activeInHierarchy) return false;
                    if (PathMatches(x, path)) found = x;
                    return found == null;
                });
                if (found != null) return found;
            }
            return null;
        }

        internal static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (GameObject r in roots.ToArray())
                Walk(r, x =>
                {
                    if (!x.activeInHierarchy) return false;
                    if (x is T) list.Add((T)(Object)x);
                    list.AddRange(x.GetComponents<T>());
                    return true;
                });
            return list.ToArray();
        }

        internal static Component AddComponent(GameObject g, Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type t in new[] { r.m_Type0, r.m_Type1 })
                    if (t != null && g.GetComponent(t) == null) AddComponent(g, t);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = g;
            g.components.Add(c);
            Behaviour b = c as Behaviour;
            if (b != null && g.activeInHierarchy && !building)
            {
                b.awoken = true;
                Call(b, "Awake");
                if (b.isEnabled && !b.destroyed && g.activeInHierarchy) { b.onEnableCalled = true; Call(b, "OnEnable"); }
            }
            return c;
        }

        internal static void ActiveChanged(GameObject root)
        {
            Walk(root, g =>
            {
                bool now = g.activeInHierarchy;
                if (now == g.wasActive) return true;
                g.wasActive = now;
                foreach (Component c in g.components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b == null || b.destroyed) continue;
                    if (now)
                    {
                        if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
                        if (b.isEnabled && !b.onEnableCalled && g.activeInHierarchy) { b.onEnableCalled = true; Call(b, "OnEnable"); }
                    }
                    else
                    {
                        if (b.onEnableCalled) { b.onEnableCalled = false; Call(b, "OnDisable"); }
                        if (b is MonoBehaviour) StopCoroutines((MonoBehaviour)b);
                    }
                }
                return true;
            });
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.go == null || !b.go.activeInHierarchy || b.destroyed) return;
            if (b.isEnabled && !b.onEnableCalled) { b.onEnableCalled = true; Call(b, "OnEnable"); }
            else if (!b.isEnabled && b.onEnableCalled) { b.onEnableCalled = false; Call(b, "OnDisable"); }
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target is Component ? ((Component)target).gameObject : target as GameObject;
            if (g != null) g.transform.root.go.dontDestroy = true;
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj == null) return;
            destroys.Add(new KeyValuePair<float, Object>(time + delay, obj));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            GameObject g = obj as GameObject;
            Component comp = obj as Component;
            if (g != null)
            {
                if (g.activeInHierarchy)
                {
                    g.selfActive = false;
                    ActiveChanged(g);
                }
                Walk(g, x =>
                {
                    foreach (Component c in x.components.ToArray())
                        if (c is Behaviour && ((Behaviour)c).awoken) Call((Behaviour)c, "OnDestroy");
                    return true;
                });
                Walk(g, x => { x.destroyed = true; foreach (Component c in x.components) c.destroyed = true; return true; });
                if (g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
                roots.Remove(g);
            }
            else if (comp != null && !(comp is Transform))
            {
                Behaviour b = comp as Behaviour;
                if (b != null && b.onEnableCalled) { b.onEnableCalled = false; Call(b, "OnDisable"); }
                if (b is MonoBehaviour) StopCoroutines((MonoBehaviour)b);
                if (b != null && b.awoken) Call(b, "OnDestroy");
                comp.go.components.Remove(comp);
                comp.destroyed = true;
            }
            else if (comp == null) obj.destroyed = true;
        }

        // ---------- Instantiate ----------

        internal static Object Instantiate(Object original, Transform parent)
        {
            if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original is Component ? ((Component)original).gameObject : original as GameObject;
            if (src == null)
            {
                // Anything that is neither a GameObject nor a Component gets a shallow copy that
                // shares the original's lists and referenced objects. Unity copies such an object
                // through serialization instead.
                Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
                copy.destroyed = false;
                return copy;
            }
            Dictionary<object, object> map = new Dictionary<object, object>();
            List<KeyValuePair<Component, Component>> made = new List<KeyValuePair<Component, Component>>();
            building = true;
            GameObject dst;
            try { dst = CloneTree(src, map, made); }
            finally { building = false; }
            dst.name = src.name + "(Clone)";
            foreach (KeyValuePair<Component, Component> c in made)
                foreach (FieldInfo f in SerializedFields(c.Key.GetType()))
                    if (!KeepsOwnValue(f.FieldType)) f.SetValue(c.Value, CopyValue(f.GetValue(c.Key), f.FieldType, map, 0));
            if (parent != null) { dst.transform.parentT = parent; parent.children.Add(dst.transform); }
            else roots.Add(dst);
            bool inScene = parent == null || parent.go.inScene;
            Walk(dst, x => { x.inScene = inScene; return true; });
            ActiveChanged(dst);
            return original is Component ? (Object)map[original] : dst;
        }

        static GameObject CloneTree(GameObject s, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> made)
        {
            GameObject d = new GameObject(s.name);
            d.selfActive = s.selfActive;
            d.layer = s.layer;
            d.tag = s.tag;
            map[s] = d;
            map[s.transform] = d.transform;
            d.transform.localPosition = s.transform.localPosition;
            d.transform.localRotation = s.transform.localRotation;
            d.transform.localScale = s.transform.localScale;
            foreach (Component c in s.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = d;
                d.components.Add(n);
                if (c is Behaviour) ((Behaviour)n).isEnabled = ((Behaviour)c).isEnabled;
                map[c] = n;
                made.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (Transform t in s.transform.children)
            {
                if (t.go.destroyed) continue;
                GameObject child = CloneTree(t.go, map, made);
                child.transform.parentT = d.transform;
                d.transform.children.Add(child.transform);
            }
            return d;
        }

        // The fields Unity serializes: public or [SerializeField], not static, readonly, const or [NonSerialized].
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsInitOnly && !f.IsNotSerialized)
                        yield return f;
        }

        // A class Unity does not serialize (also .NET's own collections but List<T>): the clone keeps what its own field initializer made.
        static bool KeepsOwnValue(Type t)
        {
            return t.IsClass && (!t.IsSerializable || (t.Namespace ?? "").StartsWith("System")) && !t.IsArray && t != typeof(string) && !typeof(Object).IsAssignableFrom(t)
                && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>));
        }

        static object CopyValue(object v, Type type, Dictionary<object, object> map, int depth)
        {
            if (v == null || v is string || type.IsPrimitive || type.IsEnum) return v;
            object mapped;
            if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
            if (type.IsValueType) return v;
            if (v is Array)
            {
                Array a = (Array)((Array)v).Clone();
                Type et = type.GetElementType();
                for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(a.GetValue(i), et, map, depth + 1), i);
                return a;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                Type et = type.GetGenericArguments()[0];
                foreach (object o in (IList)v) list.Add(CopyValue(o, et, map, depth + 1));
                return list;
            }
            if (!type.IsSerializable || depth > 7 || type.IsAbstract) return null;
            object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(v.GetType());
            foreach (FieldInfo f in SerializedFields(v.GetType())) f.SetValue(copy, CopyValue(f.GetValue(v), f.FieldType, map, depth + 1));
            return copy;
        }

        // ---------- messages ----------

        internal static MethodInfo FindMethod(Type type, string name, object value)
        {
            var key = (type, name, value == null ? null : value.GetType());
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0 && (found == null || value == null)) found = m;
                    else if (ps.Length == 1 && (value == null || value is string || ps[0].ParameterType.IsInstanceOfType(value)))
                        if (found == null || value != null) found = m;
                }
            methods[key] = found;
            return found;
        }

        static void Call(Behaviour b, string name)
        {
            MethodInfo m = FindMethod(b.GetType(), name, null);
            if (m == null || m.GetParameters().Length != 0) return;
            // The return value is dropped, so an IEnumerator Start never runs here, while Unity
            // runs an IEnumerator Start as a coroutine.
            try { m.Invoke(b, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static bool Send(GameObject g, string name, object value)
        {
            if (!g.activeInHierarchy) return false;
            bool any = false;
            foreach (Component c in g.components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                MethodInfo m = FindMethod(c.GetType(), name, value);
                if (m == null) continue;
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && value is string && ps[0].ParameterType != typeof(string) && ps[0].ParameterType != typeof(object)) continue;
                any = true;
                object[] args = ps.Length == 0 ? null : new object[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
                try { m.Invoke(c, args); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            }
            return any;
        }

        static object Convert(string arg, Type type)
        {
            if (arg == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsEnum) return Enum.Parse(type, arg, true);
            if (type == typeof(GameObject)) return FindForHost(arg);
            return System.Convert.ChangeType(arg, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        // ---------- coroutines ----------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, methodName = methodName };
            c.stack.Add(routine);
            owner.routines.Add(c);
            routines.Add(c);
            Run(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in owner.routines) c.done = true;
            owner.routines.Clear();
        }

        static void Tick(Coroutine c)
        {
            if (c.done) return;
            if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; return; }
            object w = c.waitFor;
            bool ready;
            if (w is WaitForSeconds) ready = time >= c.resumeAt - 1e-4f;
            else if (w is Coroutine) ready = ((Coroutine)w).done;
            else if (w is AsyncOperation) ready = ((AsyncOperation)w).isDone;
            else ready = frame > c.resumeFrame;
            if (ready) Run(c);
        }

        static void Run(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack[c.stack.Count - 1];
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.done = true; break; }
                if (!moved)
                {
                    c.stack.RemoveAt(c.stack.Count - 1);
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator) { c.stack.Add((IEnumerator)y); continue; }
                c.waitFor = y;
                c.resumeFrame = frame;
                c.resumeAt = time + (y is WaitForSeconds ? ((WaitForSeconds)y).seconds : 0f);
                return;
            }
            c.owner.routines.Remove(c);
        }
    }
}
