// Stand-in for the game engine (Unity): the player loop that the host drives. It holds the loaded
// objects, sends the lifecycle messages by name (Awake, OnEnable, Start, Update, OnDisable), runs
// frames on game time with coroutines and Invoke, loads scenes at the end of a frame, and finds
// trigger overlaps of moving bodies (OnTriggerEnter) in place of a physics engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FixedStep = 0.02f;

        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_routines = new List<Coroutine>();
        static readonly List<KeyValuePair<MonoBehaviour, KeyValuePair<string, double>>> s_invokes = new List<KeyValuePair<MonoBehaviour, KeyValuePair<string, double>>>();
        static readonly List<KeyValuePair<string, Action>> s_scenes = new List<KeyValuePair<string, Action>>();
        static readonly Dictionary<string, GameObject> s_prefabs = new Dictionary<string, GameObject>();
        static readonly List<AsyncOperation> s_asyncLoads = new List<AsyncOperation>();
        static readonly Dictionary<(Type, string), MethodInfo[]> s_methods = new Dictionary<(Type, string), MethodInfo[]>();
        static HashSet<Tuple<Collider, Collider>> s_contacts = new HashSet<Tuple<Collider, Collider>>();
        static HashSet<KeyCode> s_keysQueued = new HashSet<KeyCode>(), s_keysDown = new HashSet<KeyCode>();
        static bool s_mouseHeld, s_mouseWasHeld;
        internal static bool MouseDown, MouseUp;
        internal static Vector3 MousePosition;
        static int s_building;
        static string s_pendingScene;

        internal static int s_frame;
        internal static double s_time;
        internal static float s_deltaTime, s_timeScale = 1f;

        public static string SceneName { get; private set; }
        public static int SceneIndex { get; private set; }

        /// <summary>Ends every object (OnDisable runs) and starts the clock again, for a new run.</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_objects.Where(o => o.transform.parent == null).ToArray()) DestroyObject(go);
            s_objects.Clear(); s_behaviours.Clear(); s_routines.Clear(); s_invokes.Clear();
            s_scenes.Clear(); s_prefabs.Clear(); s_asyncLoads.Clear(); s_contacts.Clear();
            s_keysQueued.Clear(); s_keysDown.Clear();
            s_mouseHeld = s_mouseWasHeld = MouseDown = MouseUp = false; MousePosition = Vector3.zero;
            s_pendingScene = null; s_building = 0; s_frame = 0; s_time = 0; s_deltaTime = 0; s_timeScale = 1f;
            SceneName = null; SceneIndex = -1;
            RenderSettings.skybox = null; RenderSettings.ambientSkyColor = new Color(0, 0, 0, 0);
            PlayerPrefs.Reload();
        }

        /// <summary>Scenes are registered in build order; the builder creates the scene's objects.</summary>
        public static void RegisterScene(string name, Action build) { s_scenes.Add(new KeyValuePair<string, Action>(name, build)); }

        public static void RegisterPrefab(string name, Func<GameObject> build) { s_prefabs[name] = GameObject.Prefab(name, build); }

        internal static GameObject Prefab(string name) { GameObject p; return s_prefabs.TryGetValue(name, out p) ? p : null; }

        internal static string SceneNameAt(int index) { return index >= 0 && index < s_scenes.Count ? s_scenes[index].Key : null; }

        public static IReadOnlyList<GameObject> LiveObjects() { return s_objects; }

        internal static void Register(GameObject go) { s_objects.Add(go); }

        internal static void Added(MonoBehaviour mb)
        {
            s_behaviours.Add(mb);
            if (s_building == 0 && mb.gameObject.activeInHierarchy) WakeBehaviour(mb);
        }

        internal static GameObject BuildAndWake(Func<GameObject> build, string name)
        {
            s_building++;
            GameObject go;
            try { go = build(); } finally { s_building--; }
            go.name = name;
            if (s_building == 0) Wake(go);
            return go;
        }

        // ---- lifecycle ----

        internal static void Wake(GameObject go)
        {
            if (s_building > 0 || !go.activeInHierarchy) return;
            foreach (Component c in go.m_components.ToArray())
                if (c is MonoBehaviour mb) WakeBehaviour(mb);
            foreach (Transform child in go.transform.Children()) Wake(child.gameObject);
        }

        static void WakeBehaviour(MonoBehaviour mb)
        {
            if (!Object.Alive(mb) || !mb.gameObject.activeInHierarchy) return;
            if (!mb.m_awoken) { mb.m_awoken = true; Call(mb, "Awake", null); }
            if (mb.enabled && !mb.m_onEnabled && Object.Alive(mb) && mb.gameObject.activeInHierarchy) EnableBehaviour(mb);
        }

        internal static void EnableBehaviour(MonoBehaviour mb)
        {
            if (mb.m_onEnabled) return;
            mb.m_onEnabled = true;
            Call(mb, "OnEnable", null);
        }

        internal static void DisableBehaviour(MonoBehaviour mb)
        {
            if (!mb.m_onEnabled) return;
            mb.m_onEnabled = false;
            Call(mb, "OnDisable", null);
        }

        /// <summary>The object has just left the active hierarchy: OnDisable, and its coroutines stop.</summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                if (!(c is MonoBehaviour mb)) continue;
                StopRoutines(mb, null);
                DisableBehaviour(mb);
            }
            foreach (Transform child in go.transform.Children())
                if (child.gameObject.m_activeSelf) Deactivate(child.gameObject);
        }

        internal static void DestroyObject(GameObject go)
        {
            if (go.activeInHierarchy) { go.m_activeSelf = false; Deactivate(go); }
            foreach (Transform child in go.transform.Children()) DestroyObject(child.gameObject);
            foreach (Component c in go.m_components) { c.m_destroyed = true; if (c is MonoBehaviour mb) StopRoutines(mb, null); }
            go.m_destroyed = true;
            go.transform.DetachFromParent();
            s_objects.Remove(go);
        }

        internal static void DestroyComponent(Component c)
        {
            if (c is Transform) return;
            if (c is MonoBehaviour mb) { DisableBehaviour(mb); StopRoutines(mb, null); }
            c.m_destroyed = true;
            c.gameObject.m_components.Remove(c);
        }

        /// <summary>Calls a method by name on a script, public or private, as the engine sends its
        /// messages. A value of another type than the parameter's is not converted: the call fails.
        /// An exception or a failed call is logged, as the engine does, and play goes on.</summary>
        internal static object Call(MonoBehaviour mb, string name, object value)
        {
            MethodInfo[] methods = Methods(mb.GetType(), name);
            MethodInfo m = methods.FirstOrDefault(x => x.GetParameters().Length == (value == null ? 0 : 1))
                ?? methods.FirstOrDefault(x => x.GetParameters().Length == 1);
            if (m == null) return null;
            object[] args = m.GetParameters().Length == 0 ? new object[0] : new[] { Convert(value, m.GetParameters()[0].ParameterType) };
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException, mb.GetType().Name + "." + name); return null; }
            catch (ArgumentException e) { LogException(e, mb.GetType().Name + "." + name); return null; }
        }

        static MethodInfo[] Methods(Type type, string name)
        {
            var key = (type, name);
            MethodInfo[] found;
            if (s_methods.TryGetValue(key, out found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(x => x.Name == name));
            return s_methods[key] = list.ToArray();
        }

        static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            if (value is Vector3 v3 && type == typeof(Vector2)) return (Vector2)v3;
            if (value is Vector2 v2 && type == typeof(Vector3)) return (Vector3)v2;
            return value;
        }

        internal static void LogException(Exception e, string where)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + " (in " + where + ")");
        }

        // ---- coroutines and Invoke ----

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Coroutine c = new Coroutine { m_owner = owner, m_routine = routine, m_name = name };
            s_routines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (!c.m_routine.MoveNext()) { c.m_done = true; return; }
            }
            catch (Exception e) { c.m_done = true; LogException(e, c.m_owner.GetType().Name + " coroutine"); return; }
            // Only WaitForSeconds delays a coroutine by time; any other yielded value, such as a
            // nested coroutine or an AsyncOperation, just resumes it next frame, unlike Unity,
            // which waits for those to finish.
            WaitForSeconds wait = c.m_routine.Current as WaitForSeconds;
            c.m_resumeFrame = s_frame + 1;
            c.m_resumeAt = wait == null ? 0 : s_time + wait.m_seconds;
        }

        internal static void StopRoutines(MonoBehaviour owner, string name)
        {
            foreach (Coroutine c in s_routines)
                if (c.m_owner == (object)owner && (name == null || c.m_name == name)) c.m_done = true;
        }

        internal static void AddInvoke(MonoBehaviour mb, string name, float delay)
        {
            s_invokes.Add(new KeyValuePair<MonoBehaviour, KeyValuePair<string, double>>(mb, new KeyValuePair<string, double>(name, s_time + delay)));
        }

        // ---- the frame ----

        /// <summary>One frame: clock, physics, Start, Update, Invoke, coroutines, then scene loads.</summary>
        public static void Frame()
        {
            s_frame++;
            // Each frame advances game time by a fixed 0.02 seconds times the time scale, so at
            // scale 1 fifty frames make one second, unlike Unity, whose frame time varies;
            // contacts are also checked once per frame rather than once per fixed step.
            s_deltaTime = FixedStep * s_timeScale;
            s_time += s_deltaTime;
            s_keysDown = s_keysQueued;
            s_keysQueued = new HashSet<KeyCode>();
            MouseDown = s_mouseHeld && !s_mouseWasHeld; MouseUp = !s_mouseHeld && s_mouseWasHeld; s_mouseWasHeld = s_mouseHeld;

            StepPhysics();
            bool started;
            do
            {
                started = false;
                foreach (MonoBehaviour mb in s_behaviours.ToArray())
                    if (Object.Alive(mb) && mb.m_onEnabled && !mb.m_started && mb.gameObject.activeInHierarchy)
                    {
                        mb.m_started = true; started = true;
                        Call(mb, "Start", null);
                    }
            } while (started);

            foreach (MonoBehaviour mb in s_behaviours.ToArray())
                if (Object.Alive(mb) && mb.m_onEnabled && mb.m_started && mb.gameObject.activeInHierarchy)
                    Call(mb, "Update", null);

            foreach (var inv in s_invokes.ToArray())
            {
                if (inv.Value.Value > s_time + 1e-6) continue;
                s_invokes.Remove(inv);
                if (Object.Alive(inv.Key)) Call(inv.Key, inv.Value.Key, null);
            }

            foreach (Coroutine c in s_routines.ToArray())
            {
                if (c.m_done || !Object.Alive(c.m_owner)) { c.m_done = true; continue; }
                if (s_frame >= c.m_resumeFrame && s_time + 1e-6 >= c.m_resumeAt) Step(c);
            }
            s_routines.RemoveAll(c => c.m_done);
            s_behaviours.RemoveAll(mb => mb.m_destroyed);

            foreach (AsyncOperation op in s_asyncLoads.ToArray())
            {
                // Progress rises by 0.1 a frame, capped at 0.9, whatever the scene; once it
                // reaches 0.9 with allowSceneActivation set, the scene loads at that frame's end,
                // whereas Unity's progress follows the real loading work.
                op.progress = Math.Min(0.9f, op.progress + 0.1f);
                if (op.progress >= 0.9f && op.allowSceneActivation) { s_asyncLoads.Remove(op); op.progress = 1f; s_pendingScene = op.m_scene; }
            }
            s_keysDown.Clear();
            if (s_pendingScene != null) { string scene = s_pendingScene; s_pendingScene = null; LoadScene(scene); }
        }

        /// <summary>Runs frames until that much game time has passed.</summary>
        public static void Wait(float seconds)
        {
            double end = s_time + seconds;
            while (s_time < end - 1e-6) Frame();
        }

        public static void PressKey(KeyCode key) { s_keysQueued.Add(key); }

        internal static bool KeyDown(KeyCode key) { return s_keysDown.Contains(key); }

        /// <summary>Where the pointer is and whether its button (or the first touch) is held, from the next frame on.</summary>
        public static void Pointer(Vector3 position, bool held) { MousePosition = position; s_mouseHeld = held; }

        // ---- scenes ----

        internal static void RequestLoad(string name) { s_pendingScene = name; }

        internal static AsyncOperation RequestLoadAsync(string name)
        {
            AsyncOperation op = new AsyncOperation { m_scene = name };
            s_asyncLoads.Add(op);
            return op;
        }

        /// <summary>Loads a scene now: every object but those kept by DontDestroyOnLoad goes, then the
        /// scene's builder runs and its active objects wake.</summary>
        public static void LoadScene(string name)
        {
            int index = s_scenes.FindIndex(s => s.Key == name);
            if (index < 0) { Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not in the build"); return; }
            foreach (GameObject go in s_objects.Where(o => o.transform.parent == null && !o.m_dontDestroy).ToArray()) DestroyObject(go);
            s_contacts.Clear();
            SceneName = name;
            SceneIndex = index;
            s_building++;
            try { s_scenes[index].Value(); } finally { s_building--; }
            foreach (GameObject go in s_objects.Where(o => o.transform.parent == null).ToArray()) Wake(go);
        }

        // ---- contacts ----

        static IEnumerable<Collider> Colliders()
        {
            foreach (GameObject go in s_objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.m_components)
                        if (c is Collider col && col.enabled) yield return col;
        }

        /// <summary>Each moving body (an object with a Rigidbody) that comes inside a trigger's box
        /// sends OnTriggerEnter to both sides, once per entry.</summary>
        static void StepPhysics()
        {
            // Only a body's position inside a trigger's box counts, and only entry is reported: no
            // OnTriggerStay or OnTriggerExit is sent, and solid bodies never collide here, unlike
            // Unity's physics.
            List<Collider> all = Colliders().ToList();
            HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
            foreach (Collider body in all.Where(c => !c.isTrigger && c.GetComponent<Rigidbody>() != null))
                foreach (Collider trigger in all.Where(c => c.isTrigger && c.gameObject != body.gameObject))
                {
                    if (!Object.Alive(body) || !Object.Alive(trigger) || !body.enabled || !trigger.enabled) continue;
                    if (!body.gameObject.activeInHierarchy || !trigger.gameObject.activeInHierarchy || !trigger.Contains(body.transform.position)) continue;
                    Tuple<Collider, Collider> pair = Tuple.Create(body, trigger);
                    now.Add(pair);
                    if (s_contacts.Contains(pair)) continue;
                    Send(trigger.gameObject, "OnTriggerEnter", body);
                    Send(body.gameObject, "OnTriggerEnter", trigger);
                }
            s_contacts = now;
        }

        static void Send(GameObject go, string message, object arg)
        {
            foreach (Component c in go.m_components.ToArray())
                if (c is MonoBehaviour mb && Object.Alive(mb) && go.activeInHierarchy) Call(mb, message, arg);
        }

        /// <summary>The body drives into the trigger: it moves to the trigger's place and enters it anew.</summary>
        public static void Enter(GameObject body, GameObject trigger)
        {
            s_contacts.RemoveWhere(p => p.Item1.gameObject == body && p.Item2.gameObject == trigger);
            body.transform.position = trigger.transform.position;
            StepPhysics();
        }

        /// <summary>The body collides with the other object: OnCollisionEnter on both sides.</summary>
        public static void Hit(GameObject body, GameObject other)
        {
            // Solid contacts are never detected by the frame loop, so OnCollisionEnter comes only
            // from this call, and the Collision carries just the other object, without Unity's
            // contact points or relative velocity.
            Send(other, "OnCollisionEnter", new Collision(body));
            Send(body, "OnCollisionEnter", new Collision(other));
        }
    }
}
