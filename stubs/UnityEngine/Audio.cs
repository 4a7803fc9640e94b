// Stand-in for the engine: audio sources, clips and mixers, all silent.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A sound file. Holds nothing but its name.
    /// </summary>
    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Plays clips, silently: it only remembers whether Play was called since the last Stop.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public bool loop { get; set; }

        public float volume { get; set; } = 1f;

        /// <summary>
        /// True after Play until Stop.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        /// <summary>
        /// Plays a clip over the current one; does nothing here.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>
    /// A mixer with named float parameters (volumes in decibels).
    /// </summary>
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        /// <summary>
        /// The parameter's value; false when it was never set.
        /// </summary>
        public bool GetFloat(string name, out float value)
        {
            return parameters.TryGetValue(name, out value);
        }
    }

    /// <summary>
    /// A group of a mixer that sources play through.
    /// </summary>
    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer { get; set; } = new AudioMixer();
    }
}
