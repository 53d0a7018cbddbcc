// Stand-in for the Unity engine: legacy Animation with named states, clips and the Animator's bools.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, ClampForever = 8 }

    public class AnimationClip : Object
    {
        public WrapMode wrapMode { get; set; }
        /// <summary>
        /// Unity's clip length is read-only and comes from the clip's keys; here it can be set and
        /// defaults to 1.
        /// </summary>
        public float length { get; set; } = 1;
    }

    public class AnimationState
    {
        public string name { get; internal set; }
        public bool enabled { get; set; }
        public float time { get; set; }
        public float length { get; set; } = 1;
        public float normalizedTime { get { return time / length; } set { time = value * length; } }
        public float speed { get; set; } = 1;
        public float weight { get; set; }
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();

        // States are made on first use.
        public AnimationState this[string name]
        {
            get
            {
                AnimationState s = states.Find(x => x.name == name);
                // Unity gives null for a clip never added; this stub adds a state instead.
                if (s == null) { s = new AnimationState { name = name }; states.Add(s); }
                return s;
            }
        }

        public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

        // Neither Play nor CrossFade rewinds a state that is already playing.
        public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
        {
            AnimationState s = this[animation];
            foreach (AnimationState other in states)
                if (other != s && (mode == PlayMode.StopAll || other.layer == s.layer)) Stop(other);
            s.enabled = true;
            s.weight = 1;
            return true;
        }

        /// <summary>
        /// Switches at once and ignores fadeLength, where Unity blends over that time.
        /// </summary>
        public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) { Play(animation, mode); }

        public bool IsPlaying(string name) { AnimationState s = states.Find(x => x.name == name); return s != null && s.enabled; }

        static void Stop(AnimationState s) { s.enabled = false; s.time = 0; s.weight = 0; }

        internal void Advance(float dt)
        {
            foreach (AnimationState s in states)
            {
                if (!s.enabled) continue;
                s.time += dt * s.speed;
                if (s.time < s.length) continue;
                if (s.wrapMode == WrapMode.ClampForever) s.time = s.length;
                else if (s.wrapMode != WrapMode.Loop) Stop(s);
            }
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
    }
}
