// Stand-in for DOTween (DG.Tweening, Demigiant) with its tk2d module: tweens advance in the host's
// frame loop and finish at their duration; eases are linear, paths are straight segments; as in safe
// mode, an error in a tween's callback ends that tween only.
// Only the members the game calls.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, InBack, OutBack }
    public enum LoopType { Restart, Yoyo }
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Full3D, Sidescroller2D }

    public abstract class Tween
    {
        internal float duration, delay, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool started, complete, killed, unscaled, speedBased;
        internal TweenCallback onComplete, onStart;
        internal object target;

        internal virtual void Begin() { }
        internal abstract void Apply(float fraction);

        /// <summary>Moves the tween to a time from its start; true once it has completed.</summary>
        internal virtual bool Goto(float time)
        {
            if (!started)
            {
                started = true;
                Begin();
                onStart?.Invoke();
            }
            bool end = loops >= 0 && time >= duration * loops;
            float fraction = 1f;
            if (!end && duration > 0f)
            {
                int loop = (int)(time / duration);
                fraction = time / duration - loop;
                if (loopType == LoopType.Yoyo && loop % 2 == 1) fraction = 1f - fraction;
            }
            else if (end && loopType == LoopType.Yoyo && loops % 2 == 0) fraction = 0f;
            Apply(fraction);
            if (end && !complete)
            {
                complete = true;
                onComplete?.Invoke();
            }
            return complete;
        }
    }

    public class Tweener : Tween
    {
        internal virtual void MakeFrom() { }
        internal override void Apply(float fraction) { }
    }

    public sealed class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> children = new List<KeyValuePair<float, Tween>>();

        internal void Add(float at, Tween t)
        {
            DOTween.active.Remove(t);
            children.Add(new KeyValuePair<float, Tween>(at, t));
            duration = Math.Max(duration, at + t.duration);
        }

        internal override void Apply(float fraction) { }

        internal override bool Goto(float time)
        {
            foreach (KeyValuePair<float, Tween> c in children.ToArray())
            {
                if (time >= c.Key && !c.Value.complete && !c.Value.killed) c.Value.Goto(time - c.Key);
            }
            return base.Goto(time);
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();

        public static Sequence Sequence() { return Add(new Sequence()); }

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return Add(new TweenerCore<float, float, FloatOptions>
            {
                duration = duration, getter = () => startValue, setter = v => setter(v), endValue = endValue,
                lerp = (a, b, t) => a + (b - a) * t
            });
        }

        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in active.ToArray())
            {
                if (ReferenceEquals(t, targetOrId) || ReferenceEquals(t.target, targetOrId)) { t.Kill(complete); n++; }
            }
            return n;
        }

        internal static T Add<T>(T t) where T : Tween { active.Add(t); return t; }

        /// <summary>Host hook: advances every running tween by the frame's scaled or unscaled time.</summary>
        public static void Tick(float deltaTime, float unscaledDeltaTime)
        {
            foreach (Tween t in active.ToArray())
            {
                if (t.killed || t.complete || (t.target is UnityEngine.Object o && o == null)) { active.Remove(t); continue; }
                t.elapsed += t.unscaled ? unscaledDeltaTime : deltaTime;
                if (t.elapsed < t.delay) continue;
                bool done;
                try { done = t.Goto(t.elapsed - t.delay); }
                catch (Exception e)
                {
                    // as DOTween's safe mode: an error inside a tween's callback (its objects gone with the scene) ends that tween only
                    Debug.LogWarning("DOTween: an error inside a tween callback was taken care of: " + e.Message);
                    done = true;
                }
                if (done) active.Remove(t);
            }
        }

        /// <summary>
        /// Clears the list without marking tweens killed and returns nothing; DOTween's KillAll
        /// returns how many it killed and can complete them first.
        /// </summary>
        public static void KillAll() { active.Clear(); }
    }

    public static class ShortcutExtensions
    {
        static TweenerCore<Vector3, Vector3, VectorOptions> Vector(object target, float duration, Vector3 end, Func<Vector3> get, Action<Vector3> set)
        {
            return DOTween.Add(new TweenerCore<Vector3, Vector3, VectorOptions>
            {
                target = target, duration = duration, endValue = end, getter = get, setter = set,
                lerp = Vector3.LerpUnclamped, distance = Vector3.Distance
            });
        }

        /// <summary>
        /// snapping is ignored here and in both local moves below; in DOTween, true rounds the
        /// tweened values to whole numbers.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vector(t, duration, endValue, () => t.position, v => t.position = v);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return Vector(t, duration, new Vector3(endValue, 0f, 0f), () => new Vector3(t.localPosition.x, 0f, 0f),
                v => t.localPosition = new Vector3(v.x, t.localPosition.y, t.localPosition.z));
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return Vector(t, duration, new Vector3(0f, endValue, 0f), () => new Vector3(0f, t.localPosition.y, 0f),
                v => t.localPosition = new Vector3(t.localPosition.x, v.y, t.localPosition.z));
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return Vector(t, duration, endValue, () => t.localScale, v => t.localScale = v);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform t, float endValue, float duration)
        {
            return t.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>
        /// pathType, pathMode, resolution and gizmoColor are all ignored in this stub, while
        /// DOTween uses them to shape and sample the path.
        /// </summary>
        public static TweenerCore<Vector3, Path, PathOptions> DOPath(this Transform t, Vector3[] path, float duration,
            PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            Vector3[] points = path;
            return DOTween.Add(new TweenerCore<Vector3, Path, PathOptions>
            {
                target = t, duration = duration, getter = () => t.position, setter = v => t.position = v,
                endValue = points[points.Length - 1], lerp = (start, end, f) => Path.Evaluate(start, points, f),
                distance = (start, end) => Path.Length(start, points)
            });
        }
    }

    public static class ShortcutExtensionsTk2d
    {
        static Tweener Fade(object target, float endValue, float duration, Func<Color> get, Action<Color> set)
        {
            return DOTween.Add(new TweenerCore<float, float, FloatOptions>
            {
                target = target, duration = duration, endValue = endValue, getter = () => get().a,
                setter = a => { Color c = get(); c.a = a; set(c); }, lerp = (a, b, t) => a + (b - a) * t
            });
        }

        public static Tweener DOFade(this tk2dBaseSprite s, float endValue, float duration)
        {
            return Fade(s, endValue, duration, () => s.color, c => s.color = c);
        }

        public static Tweener DOFade(this tk2dTextMesh s, float endValue, float duration)
        {
            return Fade(s, endValue, duration, () => s.color, c => s.color = c);
        }

        public static Tweener DOScale(this tk2dBaseSprite s, Vector3 endValue, float duration)
        {
            return DOTween.Add(new TweenerCore<Vector3, Vector3, VectorOptions>
            {
                target = s, duration = duration, endValue = endValue, getter = () => s.scale, setter = v => s.scale = v,
                lerp = Vector3.LerpUnclamped, distance = Vector3.Distance
            });
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }
        /// <summary>
        /// The overshoot is dropped along with the ease; in DOTween it sets how far InBack and
        /// OutBack go past their ends.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween { return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetSpeedBased<T>(this T t) where T : Tween { t.speedBased = true; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }

        /// <summary>The target jumps to the given end value at once and tweens back to where it was.</summary>
        public static T From<T>(this T t) where T : Tweener { t.MakeFrom(); return t; }

        /// <summary>Turns the target along its path (about z, for 2D).</summary>
        public static TweenerCore<Vector3, Path, PathOptions> SetLookAt(this TweenerCore<Vector3, Path, PathOptions> t, float lookAhead,
            Vector3? forwardDirection = null, Vector3? up = null)
        {
            // lookAhead, forwardDirection and up are ignored; the target turns to face from its
            // current position toward the next point applied, whereas in DOTween lookAhead sets
            // how far along the path it looks.
            t.lookAt = true;
            return t;
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { s.Add(atPosition, t); return s; }
        public static Sequence AppendInterval(this Sequence s, float interval) { s.duration += interval; return s; }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (complete && !t.complete && !t.killed) t.Goto(t.duration * Math.Max(t.loops, 1));
            t.killed = true;
        }

        public static bool IsPlaying(this Tween t) { return !t.complete && !t.killed; }
    }
}

namespace DG.Tweening.Core
{
    public delegate void DOSetter<T>(T pNewValue);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        internal Func<T1> getter;
        internal Action<T1> setter;
        internal T1 startValue, endValue;
        internal Func<T1, T1, float, T1> lerp;
        internal Func<T1, T1, float> distance;
        internal bool lookAt;

        internal override void Begin()
        {
            startValue = getter();
            if (speedBased && distance != null) duration = duration > 0f ? distance(startValue, endValue) / duration : 0f;
        }

        internal override void Apply(float fraction)
        {
            T1 value = lerp(startValue, endValue, fraction);
            if (lookAt && value is Vector3 to && target is Transform tr)
            {
                Vector3 d = to - tr.position;
                if (d.magnitude > 1e-5f) tr.rotation = Quaternion.AngleAxis(Mathf.Atan2(d.y, d.x) * 180f / Mathf.PI, Vector3.forward);
            }
            setter(value);
        }

        internal override void MakeFrom()
        {
            T1 here = getter();
            setter(endValue);
            endValue = here;
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct VectorOptions { }
    public struct FloatOptions { }
    public struct PathOptions { }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    /// <summary>A path through waypoints, walked as straight segments from the start position.</summary>
    public class Path
    {
        internal static float Length(Vector3 start, Vector3[] points)
        {
            float length = 0f;
            Vector3 prev = start;
            foreach (Vector3 p in points) { length += Vector3.Distance(prev, p); prev = p; }
            return length;
        }

        internal static Vector3 Evaluate(Vector3 start, Vector3[] points, float fraction)
        {
            float left = Length(start, points) * fraction;
            Vector3 prev = start;
            foreach (Vector3 p in points)
            {
                float d = Vector3.Distance(prev, p);
                if (left <= d && d > 0f) return Vector3.LerpUnclamped(prev, p, left / d);
                left -= d;
                prev = p;
            }
            return prev;
        }
    }
}
