// Stand-in for the Unity engine's textures, materials, shaders, renderers, lights and immediate-mode GUI: they
// keep the state that scripts set and read back; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        static Texture2D _Black;

        public static Texture2D blackTexture
        {
            get { return _Black ?? (_Black = new Texture2D { name = "Black", width = 4, height = 4 }); }
        }
    }

    public class RenderTexture : Texture
    {
        /// <summary>
        /// depth is ignored here, while Unity's RenderTexture keeps it in its depth property.
        /// </summary>
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class MovieTexture : Texture
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Sprite : Object
    {
        public Rect rect;
    }

    public class Font : Object
    {
    }

    public class Shader : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> _Properties = new Dictionary<string, object>();

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public void SetFloat(string name, float value)
        {
            _Properties[name] = value;
        }

        public void SetTexture(string name, Texture value)
        {
            _Properties[name] = value;
        }

        public Texture GetTexture(string name)
        {
            return _Properties.TryGetValue(name, out var v) ? v as Texture : null;
        }
    }

    public class Renderer : Component
    {
        public Material material;
        public UnityEngine.Rendering.ShadowCastingMode shadowCastingMode;
        public bool receiveShadows;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public static class Graphics
    {
        /// <summary>
        /// Empty in this stub, so nothing is copied into dest, unlike Unity, which draws source
        /// into it.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest)
        {
        }
    }

    public static class GUILayout
    {
        public static void Label(string text)
        {
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        On    }
}
