// Stand-in for Unity's built-in components that src/ uses (ParticleSystem, Animator, AudioSource,
// Collider) and its assets (AudioClip, Sprite): state only, nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    /// <summary>One table of parameters; a trigger stays set, as no state machine consumes it.</summary>
    public class Animator : Component
    {
        Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out bool value) && value;
        }

        public void SetTrigger(string name)
        {
            parameters[name] = true;
        }

        internal override Component Clone()
        {
            var copy = (Animator)base.Clone();
            copy.parameters = new Dictionary<string, bool>(parameters);
            return copy;
        }
    }

    /// <summary>A system is alive from Play until its duration (in scaled seconds) has passed.</summary>
    public class ParticleSystem : Component
    {
        public float duration = 5;
        public bool enableEmission = true;
        float playedAt = float.NegativeInfinity;

        public void Play(bool withChildren = true)
        {
            foreach (ParticleSystem system in Systems(withChildren))
                system.playedAt = Engine.now;
        }

        public bool IsAlive(bool withChildren = true)
        {
            return Systems(withChildren).Any(s => Engine.now < s.playedAt + s.duration);
        }

        ParticleSystem[] Systems(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };
        }
    }
}
