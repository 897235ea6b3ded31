// Stand-in for DOTween (DG.Tweening), the tweening library: only the shortcuts the game calls
// (DOMove, DOLocalMove, DOScale, DOAnchorPosX) and SetEase, SetUpdate and OnComplete. As in the
// real library, a "[DOTween]" GameObject kept across scenes advances every live tween each frame.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    // Stored on the tween; the sine eases are applied, every other ease runs linearly.
    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, Flash, InFlash, OutFlash, InOutFlash
    }

    // Carries a value from the start it captured when made to its end over its duration.
    public class Tween
    {
        private readonly UnityEngine.Object target;
        private readonly System.Action<float> apply;
        private readonly float duration;
        private float elapsed;
        internal Ease ease = Ease.Linear;
        internal bool isIndependentUpdate;
        internal TweenCallback onComplete;
        internal bool isDone;

        internal Tween(UnityEngine.Object target, float duration, System.Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            DOTween.Add(this);
        }

        internal void Advance()
        {
            if (isDone)
            {
                return;
            }
            if (target == null)
            {
                isDone = true;
                return;
            }
            elapsed += isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime;
            if (elapsed < duration)
            {
                apply(Evaluate(ease, elapsed / duration));
                return;
            }
            apply(1f);
            isDone = true;
            if (onComplete != null)
            {
                onComplete();
            }
        }

        private static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.InSine:
                    return 1f - System.MathF.Cos(t * System.MathF.PI / 2f);
                case Ease.OutSine:
                    return System.MathF.Sin(t * System.MathF.PI / 2f);
                case Ease.InOutSine:
                    return (1f - System.MathF.Cos(t * System.MathF.PI)) / 2f;
                default:
                    return t;
            }
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(UnityEngine.Object target, float duration, System.Action<float> apply)
            : base(target, duration, apply)
        {
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            tween.ease = ease;
            return tween;
        }

        // true: the tween runs in unscaled time, so it still moves while the game is paused.
        public static T SetUpdate<T>(this T tween, bool isIndependentUpdate) where T : Tween
        {
            tween.isIndependentUpdate = isIndependentUpdate;
            return tween;
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.position;
            return new Tweener(target, duration, t => target.position = Vector3.Lerp(start, endValue, t));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localPosition;
            return new Tweener(target, duration, t => target.localPosition = Vector3.Lerp(start, endValue, t));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localScale;
            return new Tweener(target, duration, t => target.localScale = Vector3.Lerp(start, endValue, t));
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
        {
            float startX = target.anchoredPosition.x;
            return new Tweener(target, duration, t =>
            {
                Vector2 pos = target.anchoredPosition;
                target.anchoredPosition = new Vector2(startX + (endValue - startX) * t, pos.y);
            });
        }
    }

    // Holds the live tweens and makes the "[DOTween]" driver on first use (again if destroyed).
    public static class DOTween
    {
        private static readonly List<Tween> live = new List<Tween>();
        private static DOTweenComponent driver;

        internal static void Add(Tween tween)
        {
            if (driver == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                driver = go.AddComponent<DOTweenComponent>();
            }
            live.Add(tween);
        }

        // Tweens made during this step (e.g. by an OnComplete) first move on the next frame.
        internal static void Step()
        {
            int count = live.Count;
            for (int i = 0; i < count; i++)
            {
                live[i].Advance();
            }
            live.RemoveAll(tween => tween.isDone);
        }
    }

    internal class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Step();
        }
    }
}
