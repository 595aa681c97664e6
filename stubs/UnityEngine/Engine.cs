// A stand-in for the Unity engine: the player loop (lifecycle, messages, invokes, coroutines,
// animation, destroys, scene loads) and Instantiate. Host (at the bottom) is the host's side, not Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal class InvokeEntry
    {
        public MonoBehaviour owner;
        public string method;
        public float at, repeat;
    }

    internal static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Collider> colliders = new List<Collider>();
        internal static List<Rigidbody> bodies = new List<Rigidbody>();
        internal static List<Animation> animations = new List<Animation>();
        internal static List<InvokeEntry> invokes = new List<InvokeEntry>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pendingLevel;
        internal static bool building, inFixed;
        static float fixedAccumulator;
        static int fixedSteps;
        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

        internal static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) Remove(go);
            objects.Clear(); behaviours.Clear(); colliders.Clear(); bodies.Clear(); animations.Clear();
            invokes.Clear(); coroutines.Clear(); destroyQueue.Clear();
            pendingLevel = null; fixedAccumulator = 0;
            Physics.contacts.Clear();
        }

        // ---- messages ----
        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            string key = type.FullName + ":" + name + ":" + args;
            MethodInfo found;
            if (methodCache.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == args) { found = m; break; }
            methodCache[key] = found;
            return found;
        }

        internal static bool Call(MonoBehaviour mb, string name, object arg, bool withArg)
        {
            MethodInfo m = withArg ? FindMethod(mb.GetType(), name, 1) : null;
            if (m == null) { m = FindMethod(mb.GetType(), name, 0); withArg = false; }
            if (m == null) return false;
            try
            {
                object r = m.Invoke(mb, withArg ? new object[] { arg } : null);
                IEnumerator routine = r as IEnumerator;
                if (routine != null) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return true;
        }

        internal static void Send(GameObject go, string name, object value, bool requireReceiver)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb != null && !mb.destroyed && Call(mb, name, value, true)) received = true;
            }
            if (!received && requireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        static void Broadcast(string name)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (Live(mb) && mb.started && mb.enabled) Call(mb, name, null, false);
        }

        static bool Live(Behaviour b) { return !b.destroyed && !b.gameObject.destroyed && b.gameObject.activeInHierarchy; }

        // ---- lifecycle ----
        internal static void Added(Component c)
        {
            if (c.gameObject.isPrefab) return;
            if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
            if (c is Collider) colliders.Add((Collider)c);
            if (c is Rigidbody) bodies.Add((Rigidbody)c);
            if (c is Animation) animations.Add((Animation)c);
            if (!building && c is MonoBehaviour) Awake((MonoBehaviour)c);
        }

        internal static void Awake(MonoBehaviour mb)
        {
            if (mb.awoken || mb.destroyed || mb.gameObject.isPrefab || !mb.gameObject.activeInHierarchy) return;
            mb.awoken = true;
            Call(mb, "Awake", null, false);
            Call(mb, "Main", null, false);
        }

        internal static void ActiveChanged(GameObject go)
        {
            if (go.activeInHierarchy)
            {
                if (!building) foreach (MonoBehaviour mb in behaviours.ToArray()) if (Under(mb.gameObject, go)) Awake(mb);
            }
            else coroutines.RemoveAll(c => Under(c.owner.gameObject, go));
        }

        static bool Under(GameObject child, GameObject ancestor)
        {
            for (Transform t = child.transform; t != null; t = t.parent) if (t.gameObject == (object)ancestor) return true;
            return false;
        }

        internal static void MakePrefab(GameObject go)
        {
            go.isPrefab = true;
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                behaviours.Remove(c as MonoBehaviour); colliders.Remove(c as Collider); bodies.Remove(c as Rigidbody); animations.Remove(c as Animation);
            }
            foreach (Transform t in go.transform.children) MakePrefab(t.gameObject);
        }

        /// <summary>
        /// Removal here sends no OnDisable or OnDestroy message, unlike Unity, which calls
        /// OnDestroy on a destroyed behaviour whose object had been active.
        /// </summary>
        static void Remove(Object obj)
        {
            GameObject go = obj as GameObject;
            if ((object)go != null)
            {
                foreach (Transform t in go.transform.children.ToArray()) Remove(t.gameObject);
                foreach (Component c in go.components.ToArray()) Remove(c);
                go.destroyed = true;
                objects.Remove(go);
                if ((object)go.transform.parent != null && !go.transform.parent.gameObject.destroyed) go.transform.parent.children.Remove(go.transform);
                return;
            }
            Component comp = (Component)obj;
            comp.destroyed = true;
            comp.gameObject.components.Remove(comp);
            MonoBehaviour mb = comp as MonoBehaviour;
            if ((object)mb != null)
            {
                behaviours.Remove(mb);
                invokes.RemoveAll(i => i.owner == (object)mb);
                coroutines.RemoveAll(c => c.owner == (object)mb);
            }
            colliders.Remove(comp as Collider);
            bodies.Remove(comp as Rigidbody);
            animations.Remove(comp as Animation);
        }

        static void ProcessDestroys(bool all)
        {
            foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
                if (all || d.Value <= Time.time)
                {
                    destroyQueue.Remove(d);
                    if (!d.Key.destroyed) Remove(d.Key);
                }
        }

        // ---- invokes ----
        internal static void AddInvoke(MonoBehaviour mb, string name, float delay, float repeat)
        {
            if (FindMethod(mb.GetType(), name, 0) == null)
            {
                Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called.");
                return;
            }
            invokes.Add(new InvokeEntry { owner = mb, method = name, at = Time.time + delay, repeat = repeat });
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry i in invokes.ToArray())
            {
                if (i.at > Time.time || !invokes.Contains(i)) continue;
                if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
                if (Live(i.owner)) Call(i.owner, i.method, null, false);
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            // This stub starts the routine even when the owner's object is inactive; Unity logs an
            // error and does not start a coroutine on an inactive object.
            Coroutine c = new Coroutine { owner = mb };
            c.stack.Push(routine);
            Advance(c);
            if (!c.done) coroutines.Add(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            while (true)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.done = true; return; }
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
                c.waitingOn = y;
                if (y is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
                if (y is WaitForFixedUpdate) c.resumeStep = fixedSteps + 1;     // after the next physics step
                return;
            }
        }

        // phase: the yield instruction's type that this pass resumes (end of frame, after a physics
        // step), or null for the pass after Update.
        static void RunCoroutines(Type phase)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!coroutines.Contains(c)) continue;
                object w = c.waitingOn;
                bool ready;
                if (w is WaitForEndOfFrame) ready = phase == typeof(WaitForEndOfFrame);
                else if (w is WaitForFixedUpdate) ready = phase == typeof(WaitForFixedUpdate) && c.resumeStep <= fixedSteps;
                else if (phase != null) ready = false;
                else if (w is WaitForSeconds) ready = Time.time >= c.resumeAt - 1e-5f;
                else if (w is Coroutine) ready = ((Coroutine)w).done;
                else if (w is CustomYieldInstruction) ready = !((CustomYieldInstruction)w).keepWaiting;
                else ready = true;
                if (!ready) continue;
                if (c.owner.destroyed || c.owner.gameObject.destroyed) { coroutines.Remove(c); continue; }
                Advance(c);
                if (c.done) coroutines.Remove(c);
            }
        }

        // ---- frame ----
        internal static void Frame()
        {
            Time.frameCount++;
            Time.deltaTime = Time.frameTime * Time.timeScale;
            Time.time += Time.deltaTime;

            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.started && mb.awoken && mb.enabled && Live(mb))
                {
                    mb.started = true;
                    Call(mb, "Start", null, false);
                }

            fixedAccumulator += Time.deltaTime;
            // The stub runs as many fixed steps as the accumulated time calls for; Unity caps the
            // fixed steps run in one frame by Time.maximumDeltaTime.
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                inFixed = true;
                fixedSteps++;
                Broadcast("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
                inFixed = false;
                RunCoroutines(typeof(WaitForFixedUpdate));
            }

            Broadcast("Update");
            RunInvokes();
            RunCoroutines(null);
            foreach (Animation a in animations.ToArray())
                if (Live(a) && a.enabled) a.Advance();
            Broadcast("LateUpdate");
            GUI.drawn.Clear();
            GUI.clickUsed = false;
            // OnGUI runs once per frame in this stub; Unity calls it several times a frame, for
            // layout and repaint and once for each input event.
            Broadcast("OnGUI");
            RunCoroutines(typeof(WaitForEndOfFrame));
            ProcessDestroys(false);
            if (pendingLevel != null) LoadPending();
            Input.EndFrame();
        }

        internal static void LoadPending()
        {
            string level = pendingLevel;
            pendingLevel = null;
            Action build;
            if (!scenes.TryGetValue(level, out build))
            {
                Debug.LogError("Level '" + level + "' (-1) couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && !go.transform.root.gameObject.keep && go.transform.parent == null) Remove(go);
            Application.loadedLevelName = level;
            Build(build);
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (Live(mb)) Call(mb, "OnLevelWasLoaded", null, false);
            // Every queued destroy runs here at once, delayed ones included, even for objects kept
            // across the load; in Unity a Destroy with a delay still waits for its time.
            ProcessDestroys(true);
            UnityEngine.SceneManagement.SceneManager.Loaded(level);
        }

        internal static void Build(Action build)
        {
            bool was = building;
            building = true;
            try { build(); }
            finally { building = was; }
            if (!was) foreach (MonoBehaviour mb in behaviours.ToArray()) Awake(mb);
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            bool was = building;
            building = true;
            GameObject copy = CopyTree(src, map);
            foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
                if (pair.Value is Component && !(pair.Value is Transform)) Remap((Component)pair.Value, map);
            building = was;
            copy.name = src.name + "(Clone)";
            if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation.Value; }
            if (!building) foreach (object o in map.Values) if (o is MonoBehaviour) Awake((MonoBehaviour)o);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(src.name);
            go.tag = src.tag; go.layer = src.layer; go.activeSelfFlag = src.activeSelfFlag;
            map[src] = go;
            Transform t = go.transform;
            if (src.transform is RectTransform) t = go.AddComponent<RectTransform>();
            t.localPosition = src.transform.localPosition; t.localRotation = src.transform.localRotation; t.localScale = src.transform.localScale;
            map[src.transform] = t;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                // The shallow copy carries every field, private and non-serialized ones too, and
                // shares lists with the source, since Remap clones only arrays; Unity's
                // Instantiate copies serialized fields, deep-copying serialized lists, and leaves
                // other fields at their initial values.
                Component n = (Component)c.ShallowCopy();
                n.gameObject = go;
                n.destroyed = false;
                MonoBehaviour mb = n as MonoBehaviour;
                if ((object)mb != null) { mb.awoken = false; mb.started = false; }
                n.Cloned();
                go.components.Add(n);
                Added(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.parent = t;
                cc.transform.localPosition = child.localPosition; cc.transform.localRotation = child.localRotation;
            }
            return go;
        }

        static void Remap(Component c, Dictionary<object, object> map)
        {
            for (Type type = c.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c), mapped;
                    if (v is Object && map.TryGetValue(v, out mapped)) f.SetValue(c, mapped);
                    else if (v is Object[])
                    {
                        Array a = (Array)((Array)v).Clone();
                        for (int i = 0; i < a.Length; i++) if (a.GetValue(i) != null && map.TryGetValue(a.GetValue(i), out mapped)) a.SetValue(mapped, i);
                        f.SetValue(c, a);
                    }
                }
        }
    }

    /// <summary>The host's side of the stand-in (not Unity API): scenes, frames, input, reset.</summary>
    public static class Host
    {
        public static readonly List<string> log = new List<string>();

        static Host()
        {
            Application.logMessageReceived += (text, trace, type) => log.Add(type + ": " + text);
        }

        public static void RegisterScene(string name, Action build) { Engine.scenes[name] = build; }

        /// <summary>Empties the world and puts time, input, prefs and logs back as at launch.</summary>
        public static void Reset()
        {
            Engine.Reset();
            Screen.width = 480; Screen.height = 800;
            Time.time = 0; Time.timeScale = 1; Time.frameCount = 0; Time.deltaTime = 0;
            Input.Clear();
            PlayerPrefs.Clear();
            AudioListener.volume = 1;
            Application.loadedLevelName = "";
            GUI.drawn.Clear();
            log.Clear();
        }

        /// <summary>Loads a scene at once, as the player does at launch.</summary>
        public static void Load(string name) { Engine.pendingLevel = name; Engine.LoadPending(); }

        /// <summary>Creates objects as a scene does: Awake runs once all of them are made.</summary>
        public static void Build(Action build) { Engine.Build(build); }

        /// <summary>An object kept out of the world, like a prefab asset: only its clones run.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            Engine.MakePrefab(go);
            return go;
        }

        public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) Engine.Frame(); }
        public static void Wait(float seconds) { Step((int)Math.Round(seconds / Time.frameTime)); }

        public static void Press(KeyCode key) { Input.SetKey(key, true); Step(); Input.SetKey(key, false); Step(); }
        public static void Hold(KeyCode key) { Input.SetKey(key, true); Step(); }
        public static void Release(KeyCode key) { Input.SetKey(key, false); Step(); }

        public static void Touch(TouchPhase phase, float x, float y, float dx = 0, float dy = 0)
        {
            Input.touchList.Add(new Touch { phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy) });
        }
        public static void Tap(float x, float y) { Touch(TouchPhase.Began, x, y); Step(); Touch(TouchPhase.Ended, x, y); Step(); }
        public static void Drag(float x1, float y1, float x2, float y2, int moves = 5)
        {
            Touch(TouchPhase.Began, x1, y1); Step();
            for (int i = 1; i <= moves; i++)
            {
                Touch(TouchPhase.Moved, x1 + (x2 - x1) * i / moves, y1 + (y2 - y1) * i / moves, (x2 - x1) / moves, (y2 - y1) / moves);
                Step();
            }
            Touch(TouchPhase.Ended, x2, y2); Step();
        }
        /// <summary>Moves the mouse and holds or lets go of its left button from the next frame on.</summary>
        public static void Mouse(float x, float y, bool held) { Input.SetMouse(new Vector3(x, y, 0), held); }
        public static void Click(float x, float y) { Input.SetMouse(new Vector3(x, y, 0), true); Step(); Input.SetMouse(new Vector3(x, y, 0), false); Step(); }

        /// <summary>Finds an object by name, active or not.</summary>
        public static GameObject FindAny(string name)
        {
            foreach (GameObject go in Engine.objects) if (!go.destroyed && go.name == name) return go;
            return null;
        }

        public static IEnumerable<Component> ComponentsOf(GameObject go) { return go.components.ToArray(); }
    }
}
