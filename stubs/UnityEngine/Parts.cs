// Stand-in for the Unity engine's parts that the game only sets and reads: Animator,
// ParticleSystem, materials and textures, renderers, Camera, audio and sprites. They hold state;
// nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>The stand-in's own record of the triggers set, the last one at the end.</summary>
        public List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }
    }

    public class ParticleSystem : Component
    {
        MinMaxCurve size = new MinMaxCurve(1);

        public struct MinMaxCurve
        {
            public float constantMin;
            public float constantMax;

            public MinMaxCurve(float constant) : this(constant, constant)
            {
            }

            public MinMaxCurve(float min, float max)
            {
                constantMin = min;
                constantMax = max;
            }
        }

        public struct MainModule
        {
            internal ParticleSystem system;

            public MinMaxCurve startSize
            {
                get { return system.size; }
                set { system.size = value; }
            }
        }

        public MainModule main
        {
            get { return new MainModule { system = this }; }
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    [Serializable]
    public class Gradient
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Texture mainTexture;

        public void SetColor(string property, Color color)
        {
            colors[property] = color;
        }
    }

    public class Renderer : Component
    {
        Material[] shared = new Material[0];

        /// <summary>A copy of the materials; assigning sets them.</summary>
        public Material[] materials
        {
            get { return shared.ToArray(); }
            set { shared = value.ToArray(); }
        }
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
        public Color startColor;
        public Color endColor;
    }

    public class Camera : Behaviour
    {
        public float depth;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        bool playing;

        public bool isPlaying
        {
            get { return playing && isActiveAndEnabled; }
        }

        public void Play()
        {
            playing = isActiveAndEnabled;
        }

        public void Stop()
        {
            playing = false;
        }
    }

    public class Sprite : Object
    {
    }
}
