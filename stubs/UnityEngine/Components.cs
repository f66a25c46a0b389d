// Stand-ins for Unity's built-in components (UnityEngine, UnityEngine.UI). Nothing is drawn or
// heard: each keeps the state that the scripts set and read.
using System.Collections.Generic;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Collider : Component { }

    // No collision detection: the ground plane y = 0 stops a move. Trigger contacts come from the host.
    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }

        public void Move(Vector3 motion)
        {
            Vector3 start = transform.position, end = start + motion;
            isGrounded = end.y <= 0;
            if (isGrounded)
                end.y = 0;
            transform.position = end;
            velocity = Time.deltaTime > 0 ? (end - start) * (1 / Time.deltaTime) : Vector3.zero;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public int width { get; }
        public int height { get; }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        // A blank image: every pixel transparent black.
        public byte[] EncodeToPNG()
        {
            using var stream = new MemoryStream();
            new ImageWriter().WritePng(new byte[width * height * 4], width, height, ColorComponents.RedGreenBlueAlpha, stream);
            return stream.ToArray();
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset;

        /// <summary>
        /// The propertyName argument is ignored, so any name sets mainTextureOffset, whereas Unity
        /// sets the offset of the named texture property.
        /// </summary>
        public void SetTextureOffset(string propertyName, Vector2 offset) => mainTextureOffset = offset;
    }

    public class Renderer : Component
    {
        public Material[] materials = { new Material() };
        /// <summary>
        /// Reading material gives the shared first array entry, while Unity's Renderer.material
        /// makes a copy of the material for this renderer.
        /// </summary>
        public Material material { get => materials[0]; set => materials[0] = value; }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public enum WrapMode { Once = 1, Loop = 2 }

    public class AnimationState
    {
        public WrapMode wrapMode;
        public int layer;
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public WrapMode wrapMode;
        public string playing { get; private set; }

        /// <summary>
        /// An unknown name makes and stores a new state here, whereas Unity gives null for a clip
        /// the component does not have.
        /// </summary>
        public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : states[name] = new AnimationState();

        public void CrossFade(string animation) => playing = animation;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour { }
}
