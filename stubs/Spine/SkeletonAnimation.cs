// Stand-in for Spine-Unity's SkeletonAnimation: a component holding a Skeleton and its AnimationState, advanced
// every frame by game time times its timeScale, with the skeleton's data (the Host's table gives it). AnimationName
// plays a name on track 0 (unless already playing).
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour, ITick
    {
        public bool loop = true;
        public float timeScale = 1f;
        string _AnimationName;
        Skeleton _Skeleton = new Skeleton();
        Spine.AnimationState _State = new Spine.AnimationState();

        public Skeleton skeleton
        {
            get { return _Skeleton; }
        }

        public Skeleton Skeleton
        {
            get { return _Skeleton; }
        }

        /// <summary>The skeleton's data: the animations that key events (placeholder art that the Host's table gives).</summary>
        public SkeletonData skeletonData
        {
            get { return _State.m_Data; }
            set { _State.m_Data = value; }
        }

        public Spine.AnimationState state
        {
            get { return _State; }
        }

        public Spine.AnimationState AnimationState
        {
            get { return _State; }
        }

        public string AnimationName
        {
            get
            {
                var entry = _State.Current(0);
                return entry == null ? null : entry.Animation.Name;
            }
            set
            {
                var entry = _State.Current(0);
                if (entry != null && entry.Animation.Name == value && entry.Loop == loop) return;
                _AnimationName = value;
                if (string.IsNullOrEmpty(value)) _State.ClearTrack(0);
                else _State.SetAnimation(0, value, loop);
            }
        }

        void ITick.Tick()
        {
            _State.Update(Time.deltaTime * timeScale);
        }

        // A copy (Instantiate) starts from the setup pose with its own skeleton and state, playing its animation name.
        internal override void ResetEngineState()
        {
            base.ResetEngineState();
            _Skeleton = new Skeleton();
            _State = new Spine.AnimationState { m_Data = _State.m_Data };
            if (!string.IsNullOrEmpty(_AnimationName)) _State.SetAnimation(0, _AnimationName, loop);
        }
    }
}
