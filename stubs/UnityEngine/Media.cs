// Stand-in for the Unity engine: sound, animation, particles, lights and materials keep their state and nothing more.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        float startsAt = float.MaxValue;

        public bool isPlaying => clip != null && Time.time >= startsAt && Time.time < startsAt + clip.length;
        public void Play() => startsAt = Time.time;
        public void PlayDelayed(float delay) => startsAt = Time.time + delay;
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        string lastTrigger;
        public float speed = 1;

        internal override void Cloned() => bools = new Dictionary<string, bool>(bools);

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        public void SetTrigger(string name) => lastTrigger = name;
        /// <summary>
        /// The state here is the last trigger's name, unlike Unity, where it is the animator's
        /// current state.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { state = lastTrigger };
    }

    // Not playing until played.
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public class Shader : Object
    {
        /// <summary>
        /// An unknown name still gives a new shader here, unlike Unity, which returns null.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;
        public Material(Shader shader) { this.shader = shader; }
    }
}
