// Small working replacement for DOTween's tweens (DG.Tweening): a tween moves a value from where it
// is when it starts to its end value over its duration, with an ease, loops (restart or yoyo) and a
// delay, advanced once a frame after LateUpdate on scaled time. It ends exactly on its end value, and
// is dropped once its target is destroyed. Sequences play appended tweens and callbacks in turn.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only these eases exist in this stub, while DOTween's Ease has many more, such as OutBounce
    /// or InOutSine.
    /// </summary>
    public enum Ease
    {
        Unset,
        Linear,
        InQuad,
        OutQuad,
        InOutQuad,
        InExpo,
        InElastic
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public delegate void TweenCallback();

    public abstract class Tween
    {
        public float timeScale = 1f;

        internal object target;
        internal object owner;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal bool autoKill = true;
        internal bool playing = true;
        internal bool backwards;
        internal bool killed;
        internal bool sequenced;
        internal float elapsed;
        internal float delayLeft;

        // Length of one loop, in seconds.
        internal abstract float Duration { get; }

        // Length of all loops; infinite when loops is -1.
        internal float Total
        {
            get { return loops < 0 ? float.PositiveInfinity : Duration * Math.Max(loops, 1); }
        }

        // Shows the tween as it stands at the given time of its loop.
        internal abstract void Apply(float local, int loopIndex);

        internal virtual bool TargetDestroyed()
        {
            UnityEngine.Object o = target as UnityEngine.Object;
            return !ReferenceEquals(o, null) && o == null;
        }

        internal void Goto(float time)
        {
            float d = Duration;
            int index;
            float local;
            if (d <= 0f)
            {
                index = Math.Max(loops, 1) - 1;
                local = 0f;
            }
            else
            {
                index = (int)Math.Floor(time / d);
                local = time - index * d;
                if (loops >= 0 && index >= Math.Max(loops, 1))
                {
                    index = Math.Max(loops, 1) - 1;
                    local = d;
                }
            }
            Apply(local, index);
        }

        internal void Advance(float dt)
        {
            if (delayLeft > 0f && !backwards)
            {
                delayLeft -= dt;
                if (delayLeft > 0f) return;
                dt = -delayLeft;
                delayLeft = 0f;
            }
            if (backwards)
            {
                elapsed -= dt;
                if (elapsed <= 0f)
                {
                    elapsed = 0f;
                    playing = false;
                }
                Goto(elapsed);
                return;
            }
            elapsed += dt;
            if (elapsed >= Total)
            {
                elapsed = Total;
                Goto(elapsed);
                playing = false;
                if (autoKill) Kill();
                return;
            }
            Goto(elapsed);
        }

        // Goes back to the start and plays again.
        public void Restart(bool includeDelay = true)
        {
            if (killed) return;
            elapsed = 0f;
            delayLeft = includeDelay ? delay : 0f;
            backwards = false;
            playing = true;
            Rewound();
        }

        internal virtual void Rewound()
        {
        }

        internal void Play()
        {
            if (killed) return;
            backwards = false;
            playing = elapsed < Total;
        }

        internal void PlayBackwards()
        {
            if (killed) return;
            backwards = true;
            playing = elapsed > 0f;
        }

        // Stops the tween for good (DOTween's Kill).
        public void Kill()
        {
            // Unlike DOTween's Kill, this one takes no complete flag, so it never jumps the value
            // to its end first; the value stays where the last frame left it.
            killed = true;
            playing = false;
        }

        internal static float Evaluate(Ease ease, float p)
        {
            switch (ease)
            {
                case Ease.InQuad:
                    return p * p;
                case Ease.OutQuad:
                case Ease.Unset:
                    return p * (2f - p);
                case Ease.InOutQuad:
                    return p < 0.5f ? 2f * p * p : 1f - 2f * (1f - p) * (1f - p);
                case Ease.InExpo:
                    return p <= 0f ? 0f : (float)Math.Pow(2, 10 * (p - 1f));
                case Ease.InElastic:
                    if (p <= 0f || p >= 1f) return p;
                    const float period = 0.3f;
                    float q = p - 1f;
                    return -(float)(Math.Pow(2, 10 * q) * Math.Sin((q - period / 4f) * (2 * Math.PI) / period));
                default:
                    return p;
            }
        }
    }

    public abstract class Tweener : Tween
    {
    }

    // A tween of one value read and written through the given accessors.
    internal sealed class ValueTweener<T> : Tweener
    {
        readonly Func<T> getter;
        readonly Action<T> setter;
        readonly Func<T, T, float, T> lerp;
        readonly T end;
        readonly float duration;
        T start;
        bool started;

        internal ValueTweener(object target, Func<T> getter, Action<T> setter, T end, float duration, Func<T, T, float, T> lerp)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.end = end;
            this.duration = Math.Max(duration, 0f);
            this.lerp = lerp;
        }

        internal override float Duration
        {
            get { return duration; }
        }

        internal override void Apply(float local, int loopIndex)
        {
            if (!started)
            {
                start = getter();
                started = true;
            }
            float p = duration > 0f ? local / duration : 1f;
            if (loopType == LoopType.Yoyo && loopIndex % 2 == 1) p = 1f - p;
            if (p >= 1f) setter(end);
            else if (p <= 0f) setter(start);
            else setter(lerp(start, end, Evaluate(ease, p)));
        }

        internal override void Rewound()
        {
            if (started) Apply(0f, 0);
        }
    }

    public sealed class Sequence : Tween
    {
        sealed class Item
        {
            public float time;
            public Tween tween;
            public TweenCallback callback;
            public bool done;
        }

        readonly List<Item> items = new List<Item>();
        float length;
        int currentLoop = -1;

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        internal override float Duration
        {
            get { return length; }
        }

        public Sequence Append(Tween t)
        {
            if (t == null || t.killed || t.sequenced) return this;
            t.sequenced = true;
            t.playing = false;
            TweenManager.Remove(t);
            items.Add(new Item { time = length, tween = t });
            length += t.loops < 0 ? t.Duration : t.Total;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            items.Add(new Item { time = length, callback = callback });
            return this;
        }

        internal override bool TargetDestroyed()
        {
            foreach (Item i in items)
            {
                if (i.tween != null && i.tween.TargetDestroyed()) return true;
            }
            return false;
        }

        internal override void Apply(float local, int loopIndex)
        {
            if (loopIndex != currentLoop)
            {
                currentLoop = loopIndex;
                foreach (Item i in items) i.done = false;
            }
            // The sequence's own ease is never applied to local, so SetEase on a Sequence changes
            // nothing in this stub, unlike DOTween, where it eases the sequence's whole timeline.
            foreach (Item i in items)
            {
                if (i.done || local < i.time) continue;
                if (i.callback != null)
                {
                    i.done = true;
                    i.callback();
                    continue;
                }
                float span = i.tween.loops < 0 ? i.tween.Duration : i.tween.Total;
                float t = local - i.time;
                if (t >= span)
                {
                    t = span;
                    i.done = true;
                }
                i.tween.Goto(t);
            }
        }

        internal override void Rewound()
        {
            currentLoop = -1;
        }
    }

    // Every tween that plays by itself (sequenced ones play through their sequence).
    internal static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static bool hooked;

        internal static T Add<T>(T t) where T : Tween
        {
            if (!hooked)
            {
                hooked = true;
                // DOTween's default update runs in Update, while this stub advances tweens after
                // LateUpdate, so a tweened value is written later in the frame than with the
                // library.
                UnityEngine.Engine.AfterLateUpdate += Update;
            }
            tweens.Add(t);
            return t;
        }

        internal static void Remove(Tween t)
        {
            tweens.Remove(t);
        }

        internal static List<Tween> All
        {
            get { return tweens; }
        }

        // Forgets every tween (the host's reset between runs).
        internal static void Reset()
        {
            tweens.Clear();
        }

        static void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.killed && t.TargetDestroyed()) t.Kill();
                if (t.killed)
                {
                    tweens.Remove(t);
                    continue;
                }
                if (!t.playing) continue;
                t.Advance(dt * t.timeScale);
                if (t.killed) tweens.Remove(t);
            }
        }
    }

    public static class DOTween
    {
        public static Sequence Sequence()
        {
            return TweenManager.Add(new Sequence());
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops < 0 ? -1 : Math.Max(loops, 1);
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loopType = loopType;
            return t.SetLoops(loops);
        }
    }
}

namespace DG.Tweening.Core
{
    // The game only imports this namespace.
    internal static class NamespacePlaceholder
    {
    }
}

namespace DG.Tweening.Plugins.Options
{
    // The game only imports this namespace.
    internal static class NamespacePlaceholder
    {
    }
}
