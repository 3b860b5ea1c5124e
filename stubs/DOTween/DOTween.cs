// Replacement for the DOTween tween library (DG.Tweening): real tweens of the Transform, Image and
// Text values the game animates, with eases, loops, ids and completion callbacks. They advance in
// scaled game time, once per frame, from a hidden persistent "[DOTween]" object, like the library.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutQuad, OutCubic, InBack, OutBack }

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast, FastBeyond360 }

    public abstract class Tween
    {
        internal object id;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal float overshoot = 1.70158f;
        internal TweenCallback onComplete;
        internal bool killed;
        internal bool playing = true;
        internal float duration;
        float mElapsed;
        int mCompletedLoops;
        bool mStarted;

        internal abstract bool TargetAlive { get; }
        internal abstract void Startup();
        internal abstract void Apply(float position);

        /// <summary>Advances by dt; past the last loop it ends on its final value and calls back.</summary>
        internal void Advance(float dt)
        {
            if (!mStarted)
            {
                mStarted = true;
                Startup();
            }
            mElapsed += dt;
            while (mElapsed >= duration)
            {
                if (loops >= 0 && mCompletedLoops + 1 >= loops)
                {
                    Complete();
                    return;
                }
                mCompletedLoops++;
                mElapsed = duration > 0 ? mElapsed - duration : 0;
                if (duration <= 0)
                {
                    break;
                }
            }
            float p = duration > 0 ? mElapsed / duration : 1;
            Apply(Backward(mCompletedLoops) ? 1 - p : p);
        }

        internal void Complete()
        {
            if (!mStarted)
            {
                mStarted = true;
                Startup();
            }
            int last = loops < 0 ? mCompletedLoops : loops - 1;
            Apply(Backward(last) ? 0 : 1);
            killed = true;
            onComplete?.Invoke();
        }

        bool Backward(int loop) => loopType == LoopType.Yoyo && loop % 2 == 1;

        internal float Eased(float t)
        {
            float s = overshoot;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutCubic: t -= 1; return t * t * t + 1;
                case Ease.InBack: return t * t * ((s + 1) * t - s);
                case Ease.OutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
                default: return -t * (t - 2);
            }
        }
    }

    public class Tweener : Tween
    {
        readonly UnityEngine.Object mTarget;
        readonly Action mStartup;
        readonly Action<float> mApply;
        readonly bool mEased;

        internal Tweener(UnityEngine.Object target, float duration, Action startup, Action<float> apply, bool eased = true)
        {
            mTarget = target;
            this.duration = duration;
            mStartup = startup;
            mApply = apply;
            mEased = eased;
            DOTween.Add(this);
        }

        internal object target => mTarget;
        internal override bool TargetAlive => mTarget;
        internal override void Startup() => mStartup();
        internal override void Apply(float position) => mApply(mEased ? Eased(position) : position);
    }

    public static class DOTween
    {
        static readonly List<Tween> sTweens = new List<Tween>();
        static DOTweenComponent sComponent;

        internal static void Add(Tween t)
        {
            if (!sComponent)
            {
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                sComponent = go.AddComponent<DOTweenComponent>();
            }
            sTweens.Add(t);
        }

        internal static void Update(float dt)
        {
            foreach (Tween t in sTweens.ToArray())
            {
                if (!t.killed && !t.TargetAlive)
                {
                    t.killed = true;
                }
                if (!t.killed && t.playing)
                {
                    t.Advance(dt);
                }
            }
            sTweens.RemoveAll(t => t.killed);
        }

        internal static void Clear() => sTweens.Clear();

        static List<Tween> Matching(object targetOrId)
        {
            return sTweens.FindAll(t => !t.killed &&
                (Equals(t.id, targetOrId) || (t is Tweener tw && ReferenceEquals(tw.target, targetOrId))));
        }

        /// <summary>With complete, each tween first jumps to its end and calls back.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            List<Tween> list = Matching(targetOrId);
            foreach (Tween t in list)
            {
                if (complete)
                {
                    t.Complete();
                }
                t.killed = true;
            }
            return list.Count;
        }

        public static int Pause(object targetOrId)
        {
            List<Tween> list = Matching(targetOrId);
            list.ForEach(t => t.playing = false);
            return list.Count;
        }

        public static int Play(object targetOrId)
        {
            List<Tween> list = Matching(targetOrId);
            list.ForEach(t => t.playing = true);
            return list.Count;
        }
    }

    /// <summary>Runs the tweens once a frame; gone with the player, it takes them with it.</summary>
    class DOTweenComponent : MonoBehaviour
    {
        void Update() => DOTween.Update(Time.deltaTime);

        void OnDestroy() => DOTween.Clear();
    }

    public static class TweenSettingsExtensions
    {
        public static T SetId<T>(this T t, object objectId) where T : Tween
        {
            t.id = objectId;
            return t;
        }

        /// <summary>-1 loops forever.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween => t.SetLoops(loops, LoopType.Restart);

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        /// <summary>For the Back eases the amplitude is the overshoot.</summary>
        public static T SetEase<T>(this T t, Ease ease, float amplitude, float period) where T : Tween
        {
            t.ease = ease;
            t.overshoot = amplitude;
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
        static float Snap(float v, bool snapping) => snapping ? (float)Math.Round(v) : v;

        static Vector3 Snap(Vector3 v, bool snapping) =>
            new Vector3(Snap(v.x, snapping), Snap(v.y, snapping), Snap(v.z, snapping));

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = default;
            return new Tweener(target, duration, () => start = target.position,
                e => target.position = Snap(Vector3.LerpUnclamped(start, endValue, e), snapping));
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            MoveAxis(target, false, 1, endValue, duration, snapping);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = default;
            return new Tweener(target, duration, () => start = target.localPosition,
                e => target.localPosition = Snap(Vector3.LerpUnclamped(start, endValue, e), snapping));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            MoveAxis(target, true, 1, endValue, duration, snapping);

        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false) =>
            MoveAxis(target, true, 2, endValue, duration, snapping);

        /// <summary>Moves one axis of the position (local or world); the others stay as they are.</summary>
        static Tweener MoveAxis(Transform target, bool local, int axis, float endValue, float duration, bool snapping)
        {
            float start = 0;
            return new Tweener(target, duration, () => start = Get(local ? target.localPosition : target.position, axis), e =>
            {
                Vector3 p = local ? target.localPosition : target.position;
                if (axis == 1)
                {
                    p.y = Snap(start + (endValue - start) * e, snapping);
                }
                else
                {
                    p.z = Snap(start + (endValue - start) * e, snapping);
                }
                if (local)
                {
                    target.localPosition = p;
                }
                else
                {
                    target.position = p;
                }
            });
        }

        static float Get(Vector3 v, int axis) => axis == 1 ? v.y : v.z;

        /// <summary>Turns the world rotation the shortest way to the given Euler angles.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // This stub ignores the mode argument, so the world rotation always takes the shortest
            // way, unlike DOTween, where FastBeyond360 turns through the full angle given.
            Quaternion start = default, end = Quaternion.Euler(endValue);
            return new Tweener(target, duration, () => start = target.rotation,
                e => target.rotation = Quaternion.Slerp(start, end, e));
        }

        /// <summary>
        /// Turns the local rotation to the given Euler angles; FastBeyond360 moves the angles
        /// themselves, so a turn of 360 or more goes all the way round.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Quaternion start = default, end = Quaternion.Euler(endValue);
            Vector3 startAngles = default;
            return new Tweener(target, duration, () =>
            {
                start = target.localRotation;
                startAngles = target.localEulerAngles;
            }, e => target.localRotation = mode == RotateMode.FastBeyond360
                ? Quaternion.Euler(Vector3.LerpUnclamped(startAngles, endValue, e))
                : Quaternion.Slerp(start, end, e));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = default;
            return new Tweener(target, duration, () => start = target.localScale,
                e => target.localScale = Vector3.LerpUnclamped(start, endValue, e));
        }

        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10,
            float randomness = 90, bool snapping = false, bool fadeOut = true) =>
            target.DOShakePosition(duration, new Vector3(strength, strength, strength), vibrato, randomness, snapping, fadeOut);

        /// <summary>
        /// Jumps the local position through vibrato random offsets a second, each within strength
        /// on every axis and turned up to randomness degrees from the last, shrinking when fadeOut,
        /// and comes back to where it started.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10,
            float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            Vector3 start = default;
            var points = new List<Vector3>();
            return new Tweener(target, duration, () =>
            {
                start = target.localPosition;
                int n = Math.Max(2, (int)(vibrato * duration));
                Vector3 dir = Vector3.right;
                points.Add(Vector3.zero);
                for (int i = 1; i < n; i++)
                {
                    dir = Quaternion.Euler(0, 0, UnityEngine.Random.Range(-randomness, randomness) + 180) * dir;
                    float fade = fadeOut ? 1 - (float)i / n : 1;
                    points.Add(Vector3.Scale(dir, strength) * fade);
                }
                points.Add(Vector3.zero);
            }, p =>
            {
                float f = p * (points.Count - 1);
                int i = Math.Min((int)f, points.Count - 2);
                target.localPosition = Snap(start + Vector3.LerpUnclamped(points[i], points[i + 1], f - i), snapping);
            }, false);
        }
    }

    public static class ShortcutExtensions46
    {
        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            Color start = default;
            return new Tweener(target, duration, () => start = target.color,
                e => target.color = Color.LerpUnclamped(start, endValue, e));
        }

        public static Tweener DOColor(this Text target, Color endValue, float duration)
        {
            Color start = default;
            return new Tweener(target, duration, () => start = target.color,
                e => target.color = Color.LerpUnclamped(start, endValue, e));
        }
    }
}
