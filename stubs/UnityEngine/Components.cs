// Stand-in for Unity's audio, animation, physics and rendering components and assets
// (AudioSource, AudioClip, AudioListener, Animator, Collider, BoxCollider, Rigidbody, Material,
// Texture, Sprite): they hold their state; a sound that plays is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop or disable, even with no clip. In Unity, a source
            // with no clip does not play, and isPlaying turns false when the clip ends.
            isPlaying = true;
            Console.WriteLine("Sound: " + name + " plays " + (clip ? clip.name : "nothing"));
        }

        public void Stop() => isPlaying = false;

        internal override void OnBecameEnabled()
        {
            if (playOnAwake && clip)
                Play();
        }

        internal override void OnBecameDisabled() => Stop();
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Texture : Object { }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }
}
