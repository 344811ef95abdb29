// Stand-in for DOTween (DG.Tweening, Demigiant): tweens advance in the host's frame loop and finish
// at their duration; eases are linear. Only the members the game calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InBack, OutBack, InOutBack }

    public abstract class Tween
    {
        internal float duration, elapsed;
        internal bool started, complete, killed, unscaled;
        internal TweenCallback onComplete;
        internal UnityEngine.Object target;

        internal virtual void Begin() { }
        internal abstract void Apply(float fraction);

        /// <summary>Moves the tween to a time from its start; true once it has completed.</summary>
        internal virtual bool Goto(float time)
        {
            if (!started) { started = true; Begin(); }
            Apply(duration <= 0f ? 1f : Mathf.Clamp01(time / duration));
            if (time >= duration && !complete)
            {
                complete = true;
                onComplete?.Invoke();
            }
            return complete;
        }

        public void Kill() { killed = true; }
    }

    public class Tweener : Tween
    {
        internal Func<float> getter;
        internal Action<float> setter;
        internal float from, to;

        internal override void Begin() { from = getter(); }
        internal override void Apply(float fraction) { setter(from + (to - from) * fraction); }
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

        internal static T Add<T>(T t) where T : Tween { active.Add(t); return t; }

        /// <summary>Host hook: advances every running tween by the frame's scaled or unscaled time.</summary>
        public static void Tick(float deltaTime, float unscaledDeltaTime)
        {
            foreach (Tween t in active.ToArray())
            {
                if (t.killed || t.complete || (!(t.target is null) && t.target == null)) { active.Remove(t); continue; }
                t.elapsed += t.unscaled ? unscaledDeltaTime : deltaTime;
                if (t.Goto(t.elapsed)) active.Remove(t);
            }
        }

        public static void KillAll() { active.Clear(); }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return DOTween.Add(new Tweener
            {
                target = target, duration = duration, to = endValue,
                getter = () => target.localPosition.x,
                setter = x => { Vector3 p = target.localPosition; p.x = x; target.localPosition = p; }
            });
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        /// <summary>The target jumps to the given end value at once and tweens back to where it was.</summary>
        public static T From<T>(this T t) where T : Tweener
        {
            float here = t.getter();
            t.setter(t.to);
            t.to = here;
            return t;
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { s.Add(atPosition, t); return s; }

        public static Sequence AppendInterval(this Sequence s, float interval) { s.duration += interval; return s; }
    }
}
