// Small working replacement for DOTween (and DOTween Pro's DOTweenPath), written from the game's calls:
// each shortcut tweens for real on the frame loop, then runs its OnComplete.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// The game's usings name these namespaces; a namespace exists in an assembly only with a type in it.
namespace DG.Tweening.Core { internal static class Namespace { } }
namespace DG.Tweening.Plugins { internal static class Namespace { } }
namespace DG.Tweening.Plugins.Options { internal static class Namespace { } }

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, InSine, OutExpo, InFlash }

    public enum LoopType { Restart, Yoyo }

    public abstract class Tween
    {
        internal Object target;
        internal float duration, delay, elapsed;
        internal int loops = 1, loopsDone;
        internal LoopType loopType;
        /// <summary>
        /// New tweens ease linearly in this stub, while DOTween's own default ease is OutQuad
        /// unless its settings change it.
        /// </summary>
        internal Ease ease = Ease.Linear;
        internal TweenCallback onComplete;
        internal bool begun;
        internal abstract void Begin();
        internal abstract void Apply(float t);
    }

    public sealed class Tweener : Tween
    {
        private readonly Action begin;
        private readonly Action<float> apply;

        internal Tweener(Object target, float duration, Action begin, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
            TweenRunner.Add(this);
        }

        internal override void Begin() { begin(); }
        internal override void Apply(float t) { apply(t); }
    }

    /// <summary>The hidden behaviour on the "[DOTween]" object that steps the tweens each frame.</summary>
    internal sealed class TweenRunner : MonoBehaviour
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static TweenRunner runner;

        static TweenRunner() { Host.OnReset += () => { tweens.Clear(); runner = null; }; }

        internal static void Add(Tween t)
        {
            if (runner == null) runner = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            tweens.Add(t);
        }

        internal static int Kill(Object target, bool complete)
        {
            List<Tween> killed = tweens.Where(t => ReferenceEquals(t.target, target)).ToList();
            foreach (Tween t in killed)
            {
                tweens.Remove(t);
                if (!complete) continue;
                if (!t.begun) t.Begin();
                t.Apply(1);
                t.onComplete?.Invoke();
            }
            return killed.Count;
        }

        private void Update()
        {
            foreach (Tween t in tweens.ToList())
            {
                if (!tweens.Contains(t)) continue;
                if (t.target == null) { tweens.Remove(t); continue; }
                if (!t.begun) { t.begun = true; t.Begin(); }
                float step = Time.deltaTime;
                if (t.delay > 0) { t.delay -= step; if (t.delay > 0) continue; step = -t.delay; }
                t.elapsed += step;
                float p = t.duration <= 0 ? 1 : Math.Min(1, t.elapsed / t.duration);
                bool back = t.loopType == LoopType.Yoyo && t.loopsDone % 2 == 1;
                t.Apply(Eased(t.ease, back ? 1 - p : p));
                if (p < 1) continue;
                t.loopsDone++;
                t.elapsed = 0;
                if (t.loops < 0 || t.loopsDone < t.loops) continue;
                tweens.Remove(t);
                t.onComplete?.Invoke();
            }
        }

        private static float Eased(Ease ease, float p)
        {
            switch (ease)
            {
                case Ease.InSine: return 1 - (float)Math.Cos(p * Math.PI / 2);
                case Ease.OutExpo: return p >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * p);
                // InFlash falls to this case, so it runs linearly in this stub, whereas DOTween
                // gives it its own flashing curve.
                default: return p;
            }
        }
    }

    public static class ShortcutExtensions
    {
        private static float Lerp(float a, float b, float t) { return a + (b - a) * t; }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            float from = 0;
            return new Tweener(target, duration, () => from = target.color.a, t =>
            {
                Color c = target.color;
                c.a = Lerp(from, endValue, t);
                target.color = c;
            });
        }

        /// <summary>
        /// The snapping argument is ignored here and in the other position shortcuts; DOTween
        /// rounds the tweened values to whole numbers when it is true.
        /// </summary>
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            Vector2 from = Vector2.zero;
            return new Tweener(target, duration, () => from = target.anchoredPosition, t => target.anchoredPosition = Vector2.Lerp(from, endValue, t));
        }

        public static Tweener DOAnchorPos3D(this RectTransform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            return new Tweener(target, duration, () => from = target.anchoredPosition3D, t => target.anchoredPosition3D = Vector3.Lerp(from, endValue, t));
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            float from = 0;
            return new Tweener(target, duration, () => from = target.anchoredPosition.x,
                t => target.anchoredPosition = new Vector2(Lerp(from, endValue, t), target.anchoredPosition.y));
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            float from = 0;
            return new Tweener(target, duration, () => from = target.anchoredPosition.y,
                t => target.anchoredPosition = new Vector2(target.anchoredPosition.x, Lerp(from, endValue, t)));
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = 0;
            return new Tweener(target, duration, () => from = target.localPosition.x, t =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(Lerp(from, endValue, t), p.y, p.z);
            });
        }

        /// <summary>
        /// This stub blends Euler angles, so a turn across the 0/360 seam can go the long way
        /// round; DOTween's shortcut tweens the quaternion itself.
        /// </summary>
        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return new Tweener(target, duration, () => from = target.rotation.eulerAngles,
                t => target.rotation = Quaternion.Euler(Vector3.Lerp(from, endValue.eulerAngles, t)));
        }

        /// <summary>
        /// Only duration and strength count in this stub: each frame jumps to a fresh random offset
        /// of up to strength on each axis, and vibrato, randomness and fadeOut are ignored, whereas
        /// DOTween shakes vibrato times per second and, with fadeOut, lessens the shake toward the
        /// end.
        /// </summary>
        public static Tweener DOShakeAnchorPos(this RectTransform target, float duration, float strength = 100, int vibrato = 10,
            float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            Vector2 from = Vector2.zero;
            return new Tweener(target, duration, () => from = target.anchoredPosition, t =>
                target.anchoredPosition = t >= 1 ? from : from + new Vector2(UnityEngine.Random.Range(-strength, strength), UnityEngine.Random.Range(-strength, strength)));
        }

        public static int DOKill(this Component target, bool complete = false) { return TweenRunner.Kill(target, complete); }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
    }

    /// <summary>DOTween Pro's path component: DOPlay moves along the waypoints (if any) for its duration, then invokes onComplete.</summary>
    public class DOTweenPath : MonoBehaviour
    {
        public float duration = 1;
        public List<Vector3> wps = new List<Vector3>();
        public UnityEvent onComplete = new UnityEvent();
        private bool playing;

        public void DOPlay()
        {
            if (playing) return;
            playing = true;
            Vector3 start = Vector3.zero;
            new Tweener(transform, duration, () => start = transform.localPosition, t =>
            {
                var points = new List<Vector3> { start };
                points.AddRange(wps);
                float at = t * (points.Count - 1);
                int i = Math.Min((int)at, points.Count - 1);
                transform.localPosition = i + 1 < points.Count ? Vector3.Lerp(points[i], points[i + 1], at - i) : points[i];
            }).OnComplete(() => { playing = false; onComplete.Invoke(); });
        }
    }
}
