// Small working replacement for DOTween (DG.Tweening), written from the game's calls: moves,
// scales and shakes of a Transform that run on the engine's frames, on game time or, with
// SetUpdate(true), on unscaled time, with an ease and an OnComplete callback. As DOTween does, the
// tweens are driven by a component on a "[DOTween]" object kept across scene loads.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// This stub knows only these eases. SetEase turns Unset into OutQuad, and Eased treats every
    /// ease but Linear and OutSine as OutQuad, while DOTween offers many more curves.
    /// </summary>
    public enum Ease
    {
        Unset,
        Linear,
        OutSine,
        OutQuad,
    }

    public abstract class Tween
    {
        public TweenCallback onComplete;
        internal Ease ease = Ease.OutQuad;
        internal bool independentUpdate;
        internal float duration;
        internal float elapsed;
        internal bool started;
        internal Transform target;

        internal abstract void Begin();

        internal abstract void Apply(float t);

        // Advances the tween; true once it has finished.
        internal bool Step(float deltaTime)
        {
            if (target == null)
            {
                return true;
            }
            if (!started)
            {
                started = true;
                Begin();
            }
            elapsed += deltaTime;
            float t = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
            Apply(t);
            if (t < 1f)
            {
                return false;
            }
            if (onComplete != null)
            {
                onComplete();
            }
            return true;
        }

        internal float Eased(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutSine: return Mathf.Sin(t * Mathf.PI / 2f);
                default: return 1f - (1f - t) * (1f - t);
            }
        }
    }

    public class Tweener : Tween
    {
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        readonly Func<Vector3, Vector3> end;
        readonly Vector3 strength;
        Vector3 from;
        Vector3 to;

        internal Tweener(Transform target, Func<Vector3> getter, Action<Vector3> setter, Func<Vector3, Vector3> end, float duration, Vector3 shake)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.end = end;
            this.duration = duration;
            strength = shake;
            DOTween.Add(this);
        }

        internal override void Begin()
        {
            from = getter();
            to = end(from);
        }

        internal override void Apply(float t)
        {
            if (strength != Vector3.zero)
            {
                float left = t < 1f ? 1f - t : 0f;
                Vector3 offset = new Vector3(UnityEngine.Random.Range(-1f, 1f) * strength.x, UnityEngine.Random.Range(-1f, 1f) * strength.y, UnityEngine.Random.Range(-1f, 1f) * strength.z);
                setter(from + offset * left);
                return;
            }
            setter(from + (to - from) * Eased(t));
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent driver;

        internal static void Add(Tween t)
        {
            if (driver == null)
            {
                tweens.Clear();
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                driver = go.AddComponent<DOTweenComponent>();
            }
            tweens.Add(t);
        }

        internal static void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (t.Step(t.independentUpdate ? Time.unscaledDeltaTime : Time.deltaTime))
                {
                    tweens.Remove(t);
                }
            }
        }
    }

    public class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update();
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease == Ease.Unset ? Ease.OutQuad : ease;
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.independentUpdate = isIndependentUpdate;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, () => target.position, v => target.position = v, f => endValue, duration, Vector3.zero);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, () => target.position, v => target.position = v, f => new Vector3(f.x, endValue, f.z), duration, Vector3.zero);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            // With snapping, as DOTween does, every step lands on whole numbers.
            Action<Vector3> set = v => target.localPosition = snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;
            return new Tweener(target, () => target.localPosition, set, f => endValue, duration, Vector3.zero);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, () => target.localPosition, v => target.localPosition = v, f => new Vector3(f.x, endValue, f.z), duration, Vector3.zero);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, () => target.localScale, v => target.localScale = v, f => endValue, duration, Vector3.zero);
        }

        /// <summary>
        /// vibrato and randomness are ignored here. Each frame takes a fresh uniform random offset
        /// within strength on each axis, fading linearly to zero, whereas DOTween uses both
        /// arguments to shape the shake.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f)
        {
            return new Tweener(target, () => target.localPosition, v => target.localPosition = v, f => f, duration, strength);
        }
    }
}
