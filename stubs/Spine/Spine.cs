// Stand-in for the Spine runtime (spine-csharp and spine-unity, the 2.x/early 3.x API the game uses):
// SkeletonAnimation with its AnimationState on track 0, starting the inspector's animation if one is set.
// With no skeleton data (the art is missing) every animation lasts 1 s of game time; those named atk…,
// attack… or skill… fire one Spine event named "event" halfway; Complete fires at the end, and at each
// loop's end. An error in a handler is logged, as Unity logs one in a skeleton's Update. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class ExposedList<T> : List<T> { }

    public class Animation
    {
        public string Name { get; private set; }
        internal float Duration { get; private set; }
        internal Animation(string name, float duration) { Name = name; Duration = duration; }
    }

    public class Event
    {
        readonly string name;
        internal Event(string name) { this.name = name; }
        public override string ToString() { return name; }
    }

    public class TrackEntry
    {
        public Animation Animation { get; internal set; }
        internal bool Loop { get; set; }
        internal float time;
        internal int loops;
        internal bool eventFired;
    }

    public class Skin
    {
        public string Name { get; private set; }
        internal Skin(string name) { Name = name; }
    }

    public class Skeleton
    {
        public bool FlipX { get; set; }
        /// <summary>Not called by the game: the host reads the skin set.</summary>
        public Skin Skin { get; private set; }
        public void SetSkin(string skinName) { Skin = new Skin(skinName); }
    }

    public class SkeletonData
    {
        public ExposedList<Animation> Animations { get; } = new ExposedList<Animation>();
    }

    public class AnimationState
    {
        public delegate void StartEndDelegate(AnimationState state, int trackIndex);
        public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);
        public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

        public event StartEndDelegate Start;
        public event EventDelegate Event;
        public event CompleteDelegate Complete;

        /// <summary>Without skeleton data, every animation lasts this long.</summary>
        internal const float DefaultDuration = 1f;
        TrackEntry current;

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            current = new TrackEntry { Animation = new Animation(animationName, DefaultDuration), Loop = loop };
            Start?.Invoke(this, trackIndex);
            return current;
        }

        public TrackEntry GetCurrent(int trackIndex) { return trackIndex == 0 ? current : null; }

        /// <summary>The current animation's name, as Spine's AnimationState.ToString gives it.</summary>
        public override string ToString() { return current == null ? "<none>" : current.Animation.Name; }

        /// <summary>Advances track 0 by delta seconds, firing its event and Complete on the way.</summary>
        internal void Update(float delta)
        {
            TrackEntry entry = current;
            if (entry == null || delta <= 0f) return;
            if (entry.loops > 0 && !entry.Loop) return;   // a finished one-shot holds its last pose
            entry.time += delta;
            float duration = entry.Animation.Duration;
            string name = entry.Animation.Name;
            bool fires = name.StartsWith("atk") || name.StartsWith("attack") || name.StartsWith("skill");
            if (fires && !entry.eventFired && entry.time >= duration / 2f)
            {
                entry.eventFired = true;
                Event?.Invoke(this, 0, new Event("event"));
                if (current != entry) return;
            }
            if (entry.time < duration) return;
            entry.loops++;
            if (entry.Loop) { entry.time -= duration; entry.eventFired = false; }
            Complete?.Invoke(this, 0, entry.loops);
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonDataAsset : UnityEngine.Object
    {
        SkeletonData data;
        /// <summary>Placeholder data: the art is missing, so the skeleton has no animations.</summary>
        public SkeletonData GetSkeletonData(bool quiet) { return data ?? (data = new SkeletonData()); }
        public void Reset() { data = null; }
    }

    public class SkeletonRenderer : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        [NonSerialized] Spine.Skeleton skeletonValue;   // runtime state: a clone makes its own

        public Spine.Skeleton skeleton { get { return skeletonValue ?? (skeletonValue = new Spine.Skeleton()); } }

        public Spine.Skeleton Skeleton { get { return skeleton; } }

        public virtual void Initialize(bool overwrite)
        {
            if (overwrite) skeletonValue = null;
        }
    }

    public class SkeletonAnimation : SkeletonRenderer
    {
        public float timeScale = 1f;
        [NonSerialized] Spine.AnimationState stateValue;   // runtime state: a clone makes its own
        static readonly List<SkeletonAnimation> live = new List<SkeletonAnimation>();

        public Spine.AnimationState state { get { return stateValue ?? (stateValue = new Spine.AnimationState()); } }

        public override void Initialize(bool overwrite)
        {
            base.Initialize(overwrite);
            if (overwrite) stateValue = null;
        }

        /// <summary>The inspector's Animation Name and Loop: the animation it starts with, if any.</summary>
        public string AnimationName;
        public bool loop;

        void Awake()
        {
            live.Add(this);
            if (!string.IsNullOrEmpty(AnimationName)) state.SetAnimation(0, AnimationName, loop);
        }
        void OnDestroy() { live.Remove(this); }

        /// <summary>Host hook: advances every active skeleton by the frame's game time.</summary>
        public static void TickAll(float deltaTime)
        {
            foreach (SkeletonAnimation s in live.ToArray())
            {
                if (s == null) { live.Remove(s); continue; }
                if (!s.isActiveAndEnabled) continue;
                try { s.state.Update(deltaTime * s.timeScale); }
                catch (Exception e) { Debug.LogException(e); }   // as Unity does for an error in a skeleton's Update: logged, the frame goes on
            }
        }
    }
}
