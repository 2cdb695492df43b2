// Stand-in for Unity's UnityEngine.AnimationClip, Animation, AnimationState and Animator
// (engine not available here). Kept as data: time does not advance.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        // Settable so that the host can give placeholder clips a length.
        public float length { get; set; }
    }

    [Serializable]
    public class AnimationState
    {
        public AnimationClip clip;
        public string name;
        public float speed = 1;
        public float normalizedTime;
        internal bool playing;
    }

    public class Animation : Behaviour, IEnumerable
    {
        public AnimationClip clip;
        List<AnimationState> m_States = new List<AnimationState>();

        public AnimationState this[string name] => m_States.Find(s => s.name == name);

        public bool isPlaying => m_States.Exists(s => s.playing);

        public bool IsPlaying(string name) => this[name]?.playing == true;

        public AnimationClip GetClip(string name) => this[name]?.clip;

        // Enumerates the states in the order their clips were added.
        public IEnumerator GetEnumerator() => m_States.GetEnumerator();

        public void AddClip(AnimationClip clip, string newName)
        {
            m_States.Add(new AnimationState { clip = clip, name = newName });
        }

        // Plays the default clip.
        public bool Play() => Play(m_States.Find(s => s.clip == clip));

        public bool Play(string name) => Play(this[name]);

        // The state keeps its time; the others stop.
        bool Play(AnimationState state)
        {
            if (state == null)
            {
                return false;
            }
            foreach (AnimationState s in m_States)
            {
                s.playing = s == state;
            }
            return true;
        }

        // Stops every state and rewinds it.
        public void Stop()
        {
            foreach (AnimationState s in m_States)
            {
                s.playing = false;
                s.normalizedTime = 0;
            }
        }
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        List<string> m_TrueBools = new List<string>();

        // Layers are not blended here.
        public void SetLayerWeight(int layerIndex, float weight)
        {
        }

        public void SetBool(string name, bool value)
        {
            m_TrueBools.Remove(name);
            if (value)
            {
                m_TrueBools.Add(name);
            }
        }
    }
}
