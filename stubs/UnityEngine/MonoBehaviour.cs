// Stand-in for the engine's MonoBehaviour (coroutines, Invoke, print), its yield instructions,
// and Time. The frame loop that drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enabledSent;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            IEnumerator routine = (IEnumerator)Engine.Call(this, Engine.FindMethod(GetType(), methodName, null), null);
            Coroutine c = StartCoroutine(routine);
            return c;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in Engine.coroutines.Where(c => c.owner == this && c.root == routine)) c.done = true;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Engine.coroutines.Where(c => c.owner == this)) c.done = true;
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Time.time + time });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        object waitingFor;
        int yieldFrame;
        bool yielded;
        float resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            root = routine;
            stack.Push(routine);
        }

        bool Waiting()
        {
            object w = waitingFor;
            if (w is WaitForSeconds) return Time.time < resumeAt;
            if (w is WaitForSecondsRealtime) return Time.unscaledTime < resumeAt;
            if (w is Coroutine) return !((Coroutine)w).done;
            if (w is AsyncOperation) return !((AsyncOperation)w).isDone;
            return false;
        }

        // Runs the routine up to its next yield, unless what it waits for is still pending.
        internal void Step()
        {
            if (done) return;
            if (owner.destroyed) { done = true; return; }
            if (yielded && (Time.frameCount <= yieldFrame || Waiting())) return;
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Engine.LogException(e);
                    done = true;
                    return;
                }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator)
                {
                    stack.Push((IEnumerator)y);
                    continue;
                }
                waitingFor = y;
                yielded = true;
                yieldFrame = Time.frameCount;
                if (y is WaitForSeconds) resumeAt = Time.time + ((WaitForSeconds)y).seconds;
                if (y is WaitForSecondsRealtime) resumeAt = Time.unscaledTime + ((WaitForSecondsRealtime)y).seconds;
                return;
            }
            done = true;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Derives from YieldInstruction here, while in Unity it is a CustomYieldInstruction, so this
    /// stub's Coroutine waits on it by type against unscaledTime rather than through keepWaiting.
    /// </summary>
    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }
    }

    public static class Time
    {
        static float scale = 1f;

        public static float timeScale
        {
            get { return scale; }
            set { scale = Math.Max(0f, value); }
        }

        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        /// <summary>
        /// These three are internal here, while in Unity time, unscaledTime and frameCount are
        /// public read-only properties, so only code in this assembly can read them.
        /// </summary>
        internal static float time { get; set; }
        internal static float unscaledTime { get; set; }
        internal static int frameCount { get; set; }
    }
}
