// Stand-in for Unity's UnityEngine.Shader, Material, Texture, RenderTexture, Renderer,
// SkinnedMeshRenderer, TrailRenderer, ParticleSystem and Light (engine not available here).
// Kept as data; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        /// <summary>
        /// Always true here, whereas Unity reports whether the shader can run on the current
        /// graphics hardware.
        /// </summary>
        public bool isSupported => true;
    }

    public class Texture : Object
    {
    }

    public class RenderTexture : Texture
    {
        public int width;
        public int height;
        public int depth;

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
        }
    }

    public class Material : Object
    {
        public Shader shader;
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public void SetVector(string name, Vector4 value) => m_Values[name] = value;
        public void SetFloat(string name, float value) => m_Values[name] = value;
        public void SetTexture(string name, Texture value) => m_Values[name] = value;
        public void SetMatrix(string name, Matrix4x4 value) => m_Values[name] = value;

        public Vector4 GetVector(string name) => Get<Vector4>(name);
        public float GetFloat(string name) => Get<float>(name);
        public Texture GetTexture(string name) => Get<Texture>(name);

        T Get<T>(string name) => m_Values.TryGetValue(name, out object v) ? (T)v : default;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
        public float time = 5;
        public float startWidth = 1;
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// This stays true until Stop, whereas a real non-looping system stops playing once its
        /// duration has passed.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Light : Behaviour
    {
    }

    public class CharacterController : Component
    {
    }
}
