// Stand-in for the Unity engine's Animator, legacy Animation and audio. There are no clips: an
// Animator state lasts 1 s, its normalized time running on while the Animator is enabled; an
// AudioSource plays for its clip's length.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string state;

        public float length { get; internal set; }
        public float normalizedTime { get; internal set; }

        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        AnimatorStateInfo _info = new AnimatorStateInfo { state = "", length = 1f };

        /// <summary>Without a time, replaying the current state goes on from where it is.</summary>
        public void Play(string stateName)
        {
            if (_info.state != stateName) Play(stateName, 0, 0f);
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            _info.state = stateName;
            _info.normalizedTime = normalizedTime;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return _info; }

        void Update() { _info.normalizedTime += Time.deltaTime / _info.length; }
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

    public class AnimationClip : Object { }

    public class AnimationState
    {
        public float speed = 1f;
        public WrapMode wrapMode;
        public AnimationClip clip;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();

        public WrapMode wrapMode;
        public bool playAutomatically = true;

        public void AddClip(AnimationClip clip, string newName) { _states[newName] = new AnimationState { clip = clip }; }

        public AnimationState this[string name] { get { return _states.TryGetValue(name, out AnimationState s) ? s : null; } }
    }

    public class AudioClip : Object
    {
        public float length;

        /// <summary>Host side: a clip of the given length in seconds.</summary>
        public AudioClip(float length) { this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        float _left;

        public AudioClip clip;
        public float volume = 1f;

        public bool isPlaying { get { return _left > 0; } }

        public void Play() { _left = clip != null ? clip.length : 0; }

        void Update() { _left -= Time.deltaTime; }
    }
}
