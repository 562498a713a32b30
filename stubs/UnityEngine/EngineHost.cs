// Stand-in for the Unity engine's player loop (UnityEngine): EngineHost is the stand-in's own driver for the
// host and tests (scenes, frames, keys). It also holds the loop's workings: lifecycle messages found by name,
// coroutines, the physics step, animation events, destruction and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> running = new List<Coroutine>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        private static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        private static readonly List<Object> toDestroy = new List<Object>();
        private static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static int activeScene, pendingScene = -1, frameCount;
        internal static double time;
        private static long fixedSteps;

        public static bool QuitRequested { get; internal set; }

        public static IEnumerable<GameObject> Objects => objects.ToArray();

        public static void RegisterScene(int buildIndex, Action build) => scenes[buildIndex] = build;

        // Now: destroys every object not kept by DontDestroyOnLoad, then builds the registered scene.
        public static void LoadScene(int buildIndex)
        {
            if (!scenes.TryGetValue(buildIndex, out Action build))
                throw new ArgumentException("no scene registered under build index " + buildIndex);
            ProcessDestroys();
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parentTr is null && !go.keep) DestroyNow(go);
            }
            activeScene = buildIndex;
            build();
            ProcessDestroys();
        }

        public static void PressKey(KeyCode key) => keysPressed.Add(key);

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / Seconds(Time.fixedDeltaTime));
            for (int i = 0; i < frames; i++) Frame();
        }

        // Start for new scripts, FixedUpdate, physics, WaitForFixedUpdate resumes (these three skipped while
        // timeScale is 0), Update, other resumes, animation events, LateUpdate, destruction, a pending scene load.
        public static void Frame()
        {
            frameCount++;
            keysDown = keysPressed;
            keysPressed = new HashSet<KeyCode>();
            time += Seconds(Time.deltaTime);
            ProcessDestroys();
            foreach (MonoBehaviour mb in Scripts()) Begin(mb);
            if (Time.timeScale > 0f)
            {
                // FixedUpdate and the physics step run exactly once per frame whatever the frame's
                // length, while Unity runs as many fixed steps as fit into the scaled time that
                // has passed, which can be none or several.
                Dispatch("FixedUpdate");
                PhysicsStep(Time.fixedDeltaTime);
                fixedSteps++;
                Resume(c => c.wait == Coroutine.Wait.Fixed && fixedSteps > c.fixedStep);
            }
            Dispatch("Update");
            Resume(c => c.wait == Coroutine.Wait.Frame && c.frame < frameCount
                || c.wait == Coroutine.Wait.Seconds && c.frame < frameCount && time >= c.until - 1e-6
                || c.wait == Coroutine.Wait.Routine && c.waitFor.done);
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Animator a in go.GetComponents<Animator>()) a.FireDue();
            }
            Dispatch("LateUpdate");
            keysDown.Clear();
            ProcessDestroys();
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                LoadScene(index);
            }
        }

        // For tests: destroys everything (no script is told), forgets the scenes, and sets the clock back.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) Bury(go, false);
            objects.Clear();
            running.Clear();
            toDestroy.Clear();
            contacts.Clear();
            scenes.Clear();
            keysDown.Clear();
            keysPressed.Clear();
            activeScene = frameCount = 0;
            pendingScene = -1;
            time = 0;
            fixedSteps = 0;
            Time.timeScale = 1f;
            QuitRequested = false;
            PlayerPrefs.Forget();
        }

        // Float seconds to the clock's double, without the float's tail (0.02f is 0.0199999995...).
        internal static double Seconds(float s) => Math.Round(s, 7);

        private static IEnumerable<MonoBehaviour> Scripts()
        {
            foreach (GameObject go in objects.ToArray())
            {
                foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) yield return mb;
            }
        }

        private static void Begin(MonoBehaviour mb)
        {
            if (mb.started || mb.destroyed || !mb.isActiveAndEnabled || !mb.awoken) return;
            mb.started = true;
            Call(mb, "Start", false, null);
        }

        private static void Dispatch(string message)
        {
            foreach (MonoBehaviour mb in Scripts())
            {
                MethodInfo m = FindMethod(mb.GetType(), message, 0);
                if (m == null || mb.destroyed || !mb.isActiveAndEnabled) continue;
                Begin(mb);
                if (!mb.destroyed && mb.isActiveAndEnabled) Invoke(mb, m, null);
            }
        }

        // Messages are looked up by name on the most derived type first, then its bases, private included.
        // A one-argument call also finds a method that takes no argument.
        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            if (methods.TryGetValue((type, name, argc), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                MethodInfo none = null;
                foreach (MethodInfo m in t.GetMethods(flags))
                {
                    if (m.Name != name) continue;
                    int n = m.GetParameters().Length;
                    if (n == argc) found = m;
                    else if (n == 0) none = m;
                }
                found ??= none;
                if (found != null) break;
            }
            return methods[(type, name, argc)] = found;
        }

        internal static bool Call(MonoBehaviour mb, string name, bool hasArg, object arg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, hasArg ? 1 : 0);
            if (m == null) return false;
            Invoke(mb, m, m.GetParameters().Length == 1 ? new[] { arg } : null);
            return true;
        }

        // As in Unity, an exception in a script is logged and the frame goes on.
        private static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
        }

        private static void LogException(Exception e)
        {
            MethodBase at = new StackTrace(e).GetFrame(0)?.GetMethod();
            Console.WriteLine(e.GetType().Name + ": " + e.Message + (at == null ? "" : " (at " + at.DeclaringType?.Name + "." + at.Name + ")"));
        }

        // ---- activation ----

        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (now && !was) Activate(go);
            else if (was && !now) Deactivate(go);
        }

        private static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!go.activeInHierarchy) return;
                if (c is MonoBehaviour mb && !mb.destroyed) Wake(mb);
            }
            foreach (Transform t in go.transform.children.ToArray())
            {
                if (go.activeInHierarchy && t.gameObject.activeSelf) Activate(t.gameObject);
            }
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake", false, null);
            }
            if (mb.enabled && !mb.live && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.live = true;
                Call(mb, "OnEnable", false, null);
            }
        }

        internal static void Disable(MonoBehaviour mb)
        {
            if (!mb.live) return;
            mb.live = false;
            Call(mb, "OnDisable", false, null);
        }

        // Coroutines end, bodies drop their pending forces but keep their velocity (as Unity's do),
        // animators drop their pending events.
        private static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    mb.StopAllCoroutines();
                    Disable(mb);
                }
                else if (c is Rigidbody2D rb) rb.ClearPending();
                else if (c is Animator a) a.pending.Clear();
            }
            foreach (Transform t in go.transform.children.ToArray())
            {
                if (t.gameObject.activeSelf) Deactivate(t.gameObject);
            }
        }

        // ---- destruction ----

        internal static void MarkDestroy(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject || obj is Component) toDestroy.Add(obj);
            else obj.destroyed = true;
        }

        private static void ProcessDestroys()
        {
            while (toDestroy.Count > 0)
            {
                Object[] batch = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (Object o in batch)
                {
                    if (o.destroyed) continue;
                    if (o is GameObject go) DestroyNow(go);
                    else if (o is Component c && !(c is Transform)) DestroyComponent(c);
                }
            }
        }

        private static void DestroyNow(GameObject go)
        {
            bool was = go.activeInHierarchy;
            go.activeSelf = false;
            if (was) Deactivate(go);
            go.transform.parentTr?.children.Remove(go.transform);
            go.transform.parentTr = null;
            Bury(go, true);
        }

        private static void Bury(GameObject go, bool tell)
        {
            foreach (Transform t in go.transform.children.ToArray()) Bury(t.gameObject, tell);
            foreach (Component c in go.components.ToArray())
            {
                if (tell && c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy", false, null);
                c.destroyed = true;
            }
            go.destroyed = true;
            objects.Remove(go);
        }

        private static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                mb.StopAllCoroutines();
                Disable(mb);
                if (mb.awoken) Call(mb, "OnDestroy", false, null);
            }
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        // ---- coroutines ----

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Console.WriteLine("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, method = method };
            co.stack.Push(routine);
            running.Add(co);
            Step(co);
            return co;
        }

        internal static void Finish(Coroutine co)
        {
            co.done = true;
            running.Remove(co);
        }

        private static void Resume(Predicate<Coroutine> due)
        {
            foreach (Coroutine co in running.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) Finish(co);
                else if (due(co)) Step(co);
            }
        }

        // Runs the routine to its next yield; a yielded IEnumerator runs nested, a yielded Coroutine is waited for.
        private static void Step(Coroutine co)
        {
            while (true)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    LogException(e);
                    Finish(co);
                    return;
                }
                if (co.done) return;
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0)
                    {
                        Finish(co);
                        return;
                    }
                    continue;
                }
                co.frame = frameCount;
                switch (top.Current)
                {
                    case WaitForSeconds w:
                        co.wait = Coroutine.Wait.Seconds;
                        co.until = time + Seconds(w.seconds);
                        return;
                    case WaitForFixedUpdate _:
                        co.wait = Coroutine.Wait.Fixed;
                        co.fixedStep = fixedSteps;
                        return;
                    case IEnumerator nested:
                        co.stack.Push(nested);
                        continue;
                    case Coroutine other when !other.done:
                        co.wait = Coroutine.Wait.Routine;
                        co.waitFor = other;
                        return;
                    case Coroutine _:
                        continue;
                    default:
                        co.wait = Coroutine.Wait.Frame;
                        return;
                }
            }
        }

        // ---- physics ----

        // Bodies move, then circles on active objects whose colliders are enabled and that begin to overlap
        // send OnTriggerEnter2D (either one a trigger) or OnCollisionEnter2D to both objects.
        private static void PhysicsStep(float dt)
        {
            var colliders = new List<CircleCollider2D>();
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Rigidbody2D rb in go.GetComponents<Rigidbody2D>()) rb.Step(dt);
            }
            foreach (GameObject go in objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (CircleCollider2D c in go.GetComponents<CircleCollider2D>())
                    if (c.enabled) colliders.Add(c);
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            var began = new List<(Collider2D a, Collider2D b)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    CircleCollider2D a = colliders[i], b = colliders[j];
                    // Any two enabled circles on different active objects make contact here, while
                    // Unity needs a Rigidbody2D on at least one side. Overlapping non-trigger
                    // circles only get the message and are not pushed apart as Unity's solver
                    // would push them.
                    if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
                    var key = a.id < b.id ? ((Collider2D)a, (Collider2D)b) : (b, a);
                    now.Add(key);
                    if (!contacts.Contains(key)) began.Add(key);
                }
            }
            // Contacts that end are forgotten without a message, and ongoing ones send nothing
            // each step, so no Stay or Exit messages ever go out, unlike Unity's OnTriggerStay2D,
            // OnTriggerExit2D, OnCollisionStay2D and OnCollisionExit2D.
            contacts = now;
            foreach (var (a, b) in began)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    SendPhysics(a.gameObject, "OnTriggerEnter2D", b);
                    SendPhysics(b.gameObject, "OnTriggerEnter2D", a);
                }
                else
                {
                    SendPhysics(a.gameObject, "OnCollisionEnter2D", new Collision2D(b));
                    SendPhysics(b.gameObject, "OnCollisionEnter2D", new Collision2D(a));
                }
            }
        }

        private static void SendPhysics(GameObject go, string message, object arg)
        {
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
            {
                if (go.activeInHierarchy && !mb.destroyed) Call(mb, message, true, arg);
            }
        }
    }
}
