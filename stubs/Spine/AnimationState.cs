// Stand-in for the Spine runtime's AnimationState: the current animation of each track and the ones queued
// behind it; a queued entry becomes current once its delay (seconds after the one before it began) has passed.
// The events keyed in an animation of the skeleton's data are raised as its track's time passes them.
// Nothing is posed or drawn.
using System.Collections.Generic;

namespace Spine
{
    public class AnimationState
    {
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Spine.Event e);

        readonly List<TrackEntry> _Current = new List<TrackEntry>();
        readonly List<List<TrackEntry>> _Queued = new List<List<TrackEntry>>();

        public event TrackEntryEventDelegate Event;

        /// <summary>The skeleton's data (SkeletonAnimation.skeletonData): the animations that key events.</summary>
        internal SkeletonData m_Data;

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            Track(trackIndex);
            _Queued[trackIndex].Clear();
            var entry = new TrackEntry(trackIndex, Find(animationName), loop, 0f);
            _Current[trackIndex] = entry;
            return entry;
        }

        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            Track(trackIndex);
            var entry = new TrackEntry(trackIndex, Find(animationName), loop, delay);
            if (_Current[trackIndex] == null) _Current[trackIndex] = entry;
            else _Queued[trackIndex].Add(entry);
            return entry;
        }

        Animation Find(string animationName)
        {
            return m_Data?.FindAnimation(animationName) ?? new Animation(animationName);
        }

        internal TrackEntry Current(int trackIndex)
        {
            return trackIndex < _Current.Count ? _Current[trackIndex] : null;
        }

        internal void ClearTrack(int trackIndex)
        {
            if (trackIndex >= _Current.Count) return;
            _Current[trackIndex] = null;
            _Queued[trackIndex].Clear();
        }

        /// <summary>
        /// Advances the tracks by some seconds: the events keyed in each current animation that its time passes are raised
        /// (a loop's each time round), then the first queued entry of a track becomes current when its delay is over.
        /// </summary>
        internal void Update(float delta)
        {
            for (int i = 0; i < _Current.Count; i++)
            {
                var entry = _Current[i];
                if (entry == null || entry.Animation.m_Duration <= 0f) continue;
                float last = entry.m_Time, time = last + delta, duration = entry.Animation.m_Duration;
                entry.m_Time = time;
                for (float start = last - last % duration; start < time && (entry.Loop || start == 0f); start += duration)
                {
                    foreach (var (at, e) in entry.Animation.m_Keys)
                    {
                        if (start + at >= last && start + at < time) Event?.Invoke(entry, e);
                    }
                }
            }
            for (int i = 0; i < _Queued.Count; i++)
            {
                var queue = _Queued[i];
                if (queue.Count == 0) continue;
                var next = queue[0];
                next.m_Wait -= delta;
                if (next.m_Wait > 0f) continue;
                queue.RemoveAt(0);
                _Current[i] = next;
            }
        }

        void Track(int trackIndex)
        {
            while (_Current.Count <= trackIndex)
            {
                _Current.Add(null);
                _Queued.Add(new List<TrackEntry>());
            }
        }
    }

    public class TrackEntry
    {
        internal float m_Wait;
        internal float m_Time;

        internal TrackEntry(int trackIndex, Animation animation, bool loop, float delay)
        {
            TrackIndex = trackIndex;
            Animation = animation;
            Loop = loop;
            m_Wait = delay;
        }

        public int TrackIndex { get; }

        public Animation Animation { get; }

        public bool Loop { get; set; }
    }

    public class Animation
    {
        internal readonly float m_Duration;
        internal readonly List<(float time, Event e)> m_Keys = new List<(float, Event)>();

        public Animation(string name)
        {
            Name = name;
        }

        /// <summary>An animation of a skeleton's data: its length in seconds and the events keyed in it, by time.</summary>
        public Animation(string name, float duration, params (float time, string name)[] keys) : this(name)
        {
            m_Duration = duration;
            foreach (var key in keys) m_Keys.Add((key.time, new Event { Data = new EventData { Name = key.name } }));
        }

        public string Name { get; }
    }
}
