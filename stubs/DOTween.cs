// Small working replacement for the DOTween calls that src/ makes: not DOTween itself. A tween moves
// one value from where it is to its end over its seconds, advanced by a hidden object's Update.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutCubic
    }

    public class Tweener
    {
        readonly Transform target;
        readonly Func<float> get;
        readonly Action<float> set;
        readonly float to, duration;
        float from, elapsed;
        bool begun;
        Ease ease;

        internal Tweener(Transform target, Func<float> get, Action<float> set, float to, float duration)
        {
            (this.target, this.get, this.set, this.to, this.duration) = (target, get, set, to, duration);
            if (duration <= 0) set(to);
            else TweenRunner.Add(this);
        }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        /// <summary>Returns false once the tween has ended or its target is gone.</summary>
        internal bool Advance(float deltaTime)
        {
            if (target == null) return false;
            if (!begun) (from, begun) = (get(), true);
            elapsed = Math.Min(elapsed + deltaTime, duration);
            float t = elapsed / duration;
            if (ease == Ease.OutCubic) t = 1 - (1 - t) * (1 - t) * (1 - t);
            set(from + (to - from) * t);
            return elapsed < duration;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) =>
            new Tweener(target, () => target.localPosition.x, v => target.localPosition.x = v, endValue, duration);

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) =>
            new Tweener(target, () => target.localPosition.y, v => target.localPosition.y = v, endValue, duration);

        public static Tweener DOScaleZ(this Transform target, float endValue, float duration) =>
            new Tweener(target, () => target.localScale.z, v => target.localScale.z = v, endValue, duration);
    }

    class TweenRunner : MonoBehaviour
    {
        static TweenRunner instance;
        readonly List<Tweener> tweens = new List<Tweener>();

        internal static void Add(Tweener tween)
        {
            if (instance == null)
            {
                var hidden = new GameObject("[DOTween]");
                instance = hidden.AddComponent<TweenRunner>();
                DontDestroyOnLoad(hidden);
            }
            instance.tweens.Add(tween);
        }

        void Update() => tweens.RemoveAll(tween => !tween.Advance(Time.deltaTime));
    }
}
