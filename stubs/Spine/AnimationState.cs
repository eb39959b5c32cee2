// Stand-in for the Spine runtime's AnimationState: the current animation of each track and the ones queued
// behind it; a queued entry becomes current once its delay (seconds after the one before it began) has passed.
// Nothing is posed or drawn, and no animation events are raised.
using System.Collections.Generic;

namespace Spine
{
    public class AnimationState
    {
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Spine.Event e);

        readonly List<TrackEntry> _Current = new List<TrackEntry>();
        readonly List<List<TrackEntry>> _Queued = new List<List<TrackEntry>>();

        public event TrackEntryEventDelegate Event;

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            Track(trackIndex);
            _Queued[trackIndex].Clear();
            var entry = new TrackEntry(trackIndex, new Animation(animationName), loop, 0f);
            _Current[trackIndex] = entry;
            return entry;
        }

        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            Track(trackIndex);
            var entry = new TrackEntry(trackIndex, new Animation(animationName), loop, delay);
            if (_Current[trackIndex] == null) _Current[trackIndex] = entry;
            else _Queued[trackIndex].Add(entry);
            return entry;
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

        /// <summary>Advances the queues by some seconds: the first queued entry of a track becomes current when its delay is over.</summary>
        internal void Update(float delta)
        {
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
        public Animation(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
