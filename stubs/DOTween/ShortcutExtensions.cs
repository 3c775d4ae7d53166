// Replacement for DOTween's shortcut methods on engine components (DG.Tweening): each one makes a
// tween of one property that starts playing at once (see Tween.cs).
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return TweenManager.Add(new ValueTweener<float>(target, () => target.fillAmount,
                v => target.fillAmount = v, Mathf.Clamp01(endValue), duration, LerpFloat));
        }

        public static Tweener DOValue(this Slider target, float endValue, float duration, bool snapping = false)
        {
            return TweenManager.Add(new ValueTweener<float>(target, () => target.value,
                v => target.value = snapping ? (float)System.Math.Round(v) : v, endValue, duration, LerpFloat));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return TweenManager.Add(new ValueTweener<Vector3>(target, () => target.localScale,
                v => target.localScale = v, endValue, duration, Vector3.LerpUnclamped));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return TweenManager.Add(new ValueTweener<Vector3>(target, () => target.position,
                v => target.position = snapping ? Round(v) : v, endValue, duration, Vector3.LerpUnclamped));
        }

        // Restarts the tweens of this component's object (those of its DOTweenAnimations too) and
        // tells how many there were.
        public static int DORestart(this Component target, bool includeDelay = true)
        {
            int count = 0;
            foreach (Tween t in TweenManager.All.ToArray())
            {
                if (t.killed || !SameObject(t.target, target)) continue;
                t.Restart(includeDelay);
                count++;
            }
            return count;
        }

        // Kills the tweens whose target is this component and tells how many there were.
        public static int DOKill(this Component target)
        {
            int count = 0;
            foreach (Tween t in TweenManager.All)
            {
                if (t.killed || !ReferenceEquals(t.target, target)) continue;
                t.Kill();
                count++;
            }
            return count;
        }

        static bool SameObject(object tweenTarget, Component c)
        {
            // This stub matches any component on the same GameObject, or the GameObject itself,
            // while DOTween's DORestart on a component matches only tweens whose target is that
            // very component.
            if (ReferenceEquals(tweenTarget, c)) return true;
            Component other = tweenTarget as Component;
            if (!ReferenceEquals(other, null)) return other.gameObject == c.gameObject;
            return ReferenceEquals(tweenTarget, c.gameObject);
        }

        internal static float LerpFloat(float a, float b, float t)
        {
            return a + (b - a) * t;
        }

        static Vector3 Round(Vector3 v)
        {
            return new Vector3((float)System.Math.Round(v.x), (float)System.Math.Round(v.y), (float)System.Math.Round(v.z));
        }
    }
}
