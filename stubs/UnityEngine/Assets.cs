// Stand-in for the Unity engine (UnityEngine): assets and the components that show or play them.
// Nothing is drawn and nothing is heard: each keeps the state that the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; private set; }
    }

    /// <summary>
    /// Plays in game time: isPlaying holds from Play until the clip's length (divided by |pitch|)
    /// has passed, always while looping, and only while enabled on an active object. Every clip that starts is added to played.
    /// </summary>
    public sealed class AudioSource : Behaviour
    {
        bool playing;
        double startTime;
        public readonly List<AudioClip> played = new List<AudioClip>();

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool mute { get; set; }

        public bool isPlaying
        {
            get { return playing && enabled && gameObject.activeInHierarchy && clip && (loop || Time.now < startTime + clip.length / Math.Max(Math.Abs(pitch), 0.01f)); }
        }

        public void Play()
        {
            PlayDelayed(0f);
        }

        public void PlayDelayed(float delay)
        {
            playing = true;
            startTime = Time.now + delay;
            if (clip)
            {
                played.Add(clip);
            }
        }

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
        }

        public void Stop()
        {
            playing = false;
        }
    }

    public sealed class Camera : Behaviour
    {
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main { get { return (Camera)FindObjectOfType(typeof(Camera)); } }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; }
    }

    public sealed class GUIText : Behaviour
    {
        public string text { get; set; }
    }

    public sealed class GUITexture : Behaviour
    {
        public Texture texture { get; set; }
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public enum TextureFormat { RGBA32, ETC_RGB4 }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public TextureFormat format { get; private set; }

        public void Compress(bool highQuality)
        {
            format = TextureFormat.ETC_RGB4;
        }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, name = texture.name };
        }
    }
}
