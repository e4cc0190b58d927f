// Stands in for Unity's media and animation, kept as data: Animator, ParticleSystem, AudioSource, AudioClip, Sprite, Texture2D, TextAsset.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        /// <summary>
        /// Accepts any name here; Unity only sets parameters defined in the controller and warns
        /// for others.
        /// </summary>
        public void SetInteger(string name, int value) => integers[name] = value;
        public int GetInteger(string name) => integers.TryGetValue(name, out int value) ? value : 0;
    }

    // Plays on awake for main.duration game seconds.
    public class ParticleSystem : Component
    {
        [SerializeField] internal float duration = 5f;
        [SerializeField] internal Color startColor = Color.white;
        float stopTime = -1f;

        public MainModule main => new MainModule(this);
        public bool isEmitting => Time.time < stopTime;
        public void Play() => stopTime = Time.time + duration;
        void Awake() => Play();

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public float duration { get => system.duration; set => system.duration = value; }
            public Color startColor { get => system.startColor; set => system.startColor = value; }
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        [SerializeField] float level = 1f;

        public float volume { get => level; set => level = Math.Clamp(value, 0f, 1f); }

        public void Play()
        {
            if (clip != null)
            {
                Console.WriteLine("[audio] Play " + clip.name + " volume " + volume.ToString(CultureInfo.InvariantCulture));
            }
        }
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        /// <summary>
        /// Keeps only the texture and drops rect and pivot, which Unity's sprite uses for its area
        /// and anchor.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; }
        public int height { get; }
    }

    public class TextAsset : Object
    {
        internal TextAsset(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public byte[] bytes { get; }
        public string text => Encoding.UTF8.GetString(bytes);
    }
}
