// Replacement for DOTween's DOTweenAnimation component (DG.Tweening): the tween set up in its fields
// (what the inspector would hold) on its own object or on target, played with the DOTween
// replacement in Tween.cs. Made at Start, playing then if autoPlay.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public enum AnimationType
        {
            Move,
            LocalMove,
            Rotate,
            LocalRotate,
            Scale,
            Fade
        }

        public string id = "";
        public AnimationType animationType = AnimationType.Move;
        // The animated component; none means this object's Transform (or its Graphic for Fade).
        public Component target;
        public float duration = 1f;
        public float delay;
        public Ease easeType = Ease.OutQuad;
        public int loops = 1;
        public LoopType loopType = LoopType.Restart;
        // End position, rotation (Euler angles, reached the short way round) or scale.
        public Vector3 endValueV3;
        // End alpha for Fade.
        public float endValueFloat;
        public bool autoPlay = true;
        // Off by default so that the tween can be played again and backwards once it has ended.
        public bool autoKill = false;

        // This component's own tween: a copy made by Instantiate shares the field's value but not
        // the tween, which knows its owner.
        Tween tweenField;

        Tween tween
        {
            get { return tweenField != null && ReferenceEquals(tweenField.owner, this) ? tweenField : null; }
        }

        void Start()
        {
            if (tween == null) CreateTween();
        }

        void OnDestroy()
        {
            if (tween != null) tween.Kill();
        }

        // Makes the tween if there is none alive yet.
        public void CreateTween()
        {
            if (tween != null && !tween.killed) return;
            Tween made = Build();
            tweenField = made;
            if (made == null) return;
            made.owner = this;
            made.ease = easeType;
            made.SetLoops(loops, loopType);
            made.delay = delay;
            made.delayLeft = delay;
            made.autoKill = autoKill;
            made.playing = autoPlay;
        }

        Tween Build()
        {
            Transform t = target != null ? target.transform : transform;
            Component animated = target != null ? target : transform;
            switch (animationType)
            {
                case AnimationType.Move:
                    return Add(animated, () => t.position, v => t.position = v);
                case AnimationType.LocalMove:
                    return Add(animated, () => t.localPosition, v => t.localPosition = v);
                case AnimationType.Rotate:
                    return TweenManager.Add(new ValueTweener<Quaternion>(animated, () => t.rotation,
                        q => t.rotation = q, Quaternion.Euler(endValueV3), duration, Quaternion.SlerpUnclamped));
                case AnimationType.LocalRotate:
                    return TweenManager.Add(new ValueTweener<Quaternion>(animated, () => t.localRotation,
                        q => t.localRotation = q, Quaternion.Euler(endValueV3), duration, Quaternion.SlerpUnclamped));
                case AnimationType.Scale:
                    return Add(animated, () => t.localScale, v => t.localScale = v);
                case AnimationType.Fade:
                    Graphic g = target as Graphic;
                    if (g == null) g = t.GetComponent<Graphic>();
                    if (g == null) return null;
                    return TweenManager.Add(new ValueTweener<float>(g, () => g.color.a,
                        a => g.color = new Color(g.color.r, g.color.g, g.color.b, a), endValueFloat, duration,
                        ShortcutExtensions.LerpFloat));
                default:
                    return null;
            }
        }

        Tween Add(Component animated, System.Func<Vector3> getter, System.Action<Vector3> setter)
        {
            return TweenManager.Add(new ValueTweener<Vector3>(animated, getter, setter, endValueV3, duration,
                Vector3.LerpUnclamped));
        }

        public void DOPlay()
        {
            CreateTween();
            if (tween != null) tween.Play();
        }

        public void DOPlayBackwards()
        {
            if (tween != null) tween.PlayBackwards();
        }

        // Restarts the tweens with this id among the DOTweenAnimations of this object.
        public void DORestartById(string id)
        {
            foreach (DOTweenAnimation a in WithId(id))
            {
                a.CreateTween();
                if (a.tween != null) a.tween.Restart();
            }
        }

        // Plays the tweens with this id among the DOTweenAnimations of this object.
        public void DOPlayById(string id)
        {
            foreach (DOTweenAnimation a in WithId(id)) a.DOPlay();
        }

        List<DOTweenAnimation> WithId(string id)
        {
            List<DOTweenAnimation> found = new List<DOTweenAnimation>();
            foreach (DOTweenAnimation a in GetComponents<DOTweenAnimation>())
            {
                if (a.id == id) found.Add(a);
            }
            return found;
        }
    }
}
