// Stand-in for Unity's UnityEngine.AudioSource (engine not available here). Nothing is heard.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        bool m_Playing;
        float m_Started;

        // Until Stop, or until the clip's length has passed in real time unless looping.
        public bool isPlaying => m_Playing && (loop || clip == null || Time.realtimeSinceStartup - m_Started < clip.length);

        public void Play()
        {
            m_Playing = true;
            m_Started = Time.realtimeSinceStartup;
        }

        public void Stop()
        {
            m_Playing = false;
        }
    }
}
