// Stand-in for the Unity engine, not the engine itself: sound, animation, line and sprite renderers and UI parts.
// Nothing is rendered, animated or heard: AudioSource.Play prints the clip's name, clips are blank placeholders with
// a name and a length, and Animator only keeps its parameters.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name, float length) => (this.name, this.length) = (name, length);
        public float length { get; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public void Play() => Console.WriteLine("[sound] " + clip.name);
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[2];
        public int positionCount { get => positions.Length; set => Array.Resize(ref positions, value); }
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
    }
}
