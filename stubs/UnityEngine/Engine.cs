// Stand-in for the engine's player loop: keeps the live objects, sends the lifecycle messages
// (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy), steps coroutines and Invoke
// timers, runs deferred destroys and scene loads. The host drives it one fixed step at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float at;
        }

        internal class PendingDestroy
        {
            internal Object target;
            internal float at;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static bool building;

        // Raised once a frame after LateUpdate (tweens), and at the very end of a frame.
        internal static event Action AfterLateUpdate;
        internal static event Action EndOfFrame;

        internal static void LogException(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal static MethodInfo FindMethod(Type type, string name, object arg)
        {
            string key = type.FullName + ":" + name + ":" + (arg == null ? "" : arg.GetType().FullName);
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0 || (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))))
                    {
                        if (found == null || (ps.Length == 1 && arg != null)) found = m;
                    }
                }
                if (found != null) break;
            }
            methods[key] = found;
            return found;
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            if (m == null) return null;
            try
            {
                return m.Invoke(target, args);
            }
            catch (Exception e)
            {
                LogException(e);
                return null;
            }
        }

        static void Send(MonoBehaviour mb, string message)
        {
            MethodInfo m = FindMethod(mb.GetType(), message, null);
            if (m == null || m.GetParameters().Length != 0) return;
            object result = Call(mb, m, null);
            if (result is System.Collections.IEnumerator && mb.gameObject.activeInHierarchy) mb.StartCoroutine((System.Collections.IEnumerator)result);
        }

        internal static void SendAwakeToAsset(ScriptableObject so)
        {
            MethodInfo m = FindMethod(so.GetType(), "Awake", null);
            if (m != null) Call(so, m, null);
            m = FindMethod(so.GetType(), "OnEnable", null);
            if (m != null) Call(so, m, null);
        }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            return objects.Where(go => !go.destroyed && go.activeInHierarchy).ToList();
        }

        internal static IEnumerable<Object> FindAll(Type type)
        {
            if (type == typeof(GameObject)) return ActiveObjects().Cast<Object>();
            return ActiveObjects().SelectMany(go => go.components).Where(c => type.IsInstanceOfType(c) && !c.destroyed).Cast<Object>();
        }

        static IEnumerable<MonoBehaviour> Behaviours(GameObject go)
        {
            return go.components.OfType<MonoBehaviour>().ToList();
        }

        // Awake, then OnEnable, for each behaviour that is now active.
        static void Wake(MonoBehaviour mb)
        {
            if (mb.destroyed || !mb.gameObject.activeInHierarchy) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabledField && !mb.enabledSent && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.enabledSent = true;
                Send(mb, "OnEnable");
            }
        }

        static void Sleep(MonoBehaviour mb, bool stopCoroutines)
        {
            if (stopCoroutines) mb.StopAllCoroutines();
            if (!mb.enabledSent) return;
            mb.enabledSent = false;
            Send(mb, "OnDisable");
        }

        internal static void Register(GameObject root)
        {
            List<GameObject> added = root.Subtree().Where(go => !go.registered).ToList();
            foreach (GameObject go in added)
            {
                go.registered = true;
                objects.Add(go);
            }
            if (building) return;
            foreach (GameObject go in added)
            {
                foreach (MonoBehaviour mb in Behaviours(go)) Wake(mb);
            }
        }

        // Takes an object out of the scene: it is kept as an asset (a prefab) and gets no messages.
        internal static void Unregister(GameObject root)
        {
            foreach (GameObject go in root.Subtree())
            {
                go.registered = false;
                objects.Remove(go);
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (!building && c is MonoBehaviour && c.gameObject.registered) Wake((MonoBehaviour)c);
        }

        internal static void ActivityChanged(GameObject go, bool wasActive)
        {
            if (building || !go.registered || wasActive == go.activeInHierarchy) return;
            foreach (GameObject g in go.Subtree().ToList())
            {
                foreach (MonoBehaviour mb in Behaviours(g))
                {
                    if (wasActive) Sleep(mb, true);
                    else Wake(mb);
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || building || !mb.gameObject.registered || !mb.gameObject.activeInHierarchy) return;
            if (mb.enabledField) Wake(mb);
            else Sleep(mb, false);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroys.Add(new PendingDestroy { target = obj, at = Time.time + delay });
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (GameObject g in go.Subtree().Reverse().ToList())
                {
                    foreach (Component c in g.components.ToList()) DestroyComponent(c);
                    g.destroyed = true;
                    g.registered = false;
                    objects.Remove(g);
                }
                go.transform.SetParentRaw(null);
                return;
            }
            Component comp = obj as Component;
            if (comp != null)
            {
                // A Transform is silently left in place here; Unity logs an error when asked to
                // destroy one.
                if (comp is Transform) return;
                DestroyComponent(comp);
                comp.gameObject.components.Remove(comp);
                return;
            }
            obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && !mb.destroyed)
            {
                Sleep(mb, true);
                if (mb.awoken) Send(mb, "OnDestroy");
                invokes.RemoveAll(i => i.owner == mb);
            }
            c.destroyed = true;
        }

        // One frame of the player loop, of dt seconds of real time.
        internal static void Frame(float dt)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = dt;
            // Not capped here, unlike Unity, which limits deltaTime to Time.maximumDeltaTime.
            Time.deltaTime = dt * Time.timeScale;
            Time.unscaledTime += dt;
            Time.time += Time.deltaTime;

            List<MonoBehaviour> live = objects.ToList().SelectMany(Behaviours).ToList();
            foreach (MonoBehaviour mb in live)
            {
                if (!mb.started && mb.awoken && mb.isActiveAndEnabled && !mb.destroyed)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in live)
            {
                if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Send(mb, "Update");
            }
            foreach (Coroutine c in coroutines.ToList()) c.Step();
            coroutines.RemoveAll(c => c.done);
            foreach (Invocation i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                if (!invokes.Remove(i) || i.owner.destroyed) continue;
                Call(i.owner, FindMethod(i.owner.GetType(), i.method, null), null);
            }
            foreach (MonoBehaviour mb in live)
            {
                if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Send(mb, "LateUpdate");
            }
            if (AfterLateUpdate != null) AfterLateUpdate();
            foreach (PendingDestroy d in destroys.Where(d => d.at <= Time.time).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.target);
            }
            SceneManagement.SceneManager.ProcessPendingLoad();
            if (EndOfFrame != null) EndOfFrame();
            Input.EndFrame();
        }

        // Destroys every object not kept by DontDestroyOnLoad, then builds the scene and wakes it.
        internal static void LoadScene(Action build)
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.keptOnLoad).ToList()) DestroyNow(go);
            destroys.RemoveAll(d => d.target.destroyed);
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.ToList())
            {
                foreach (MonoBehaviour mb in Behaviours(go)) Wake(mb);
            }
        }
    }
}
