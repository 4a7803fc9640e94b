// Stand-in for the engine: textures, sprites, materials and skinned meshes, with nothing drawn.
using System;

namespace UnityEngine
{
    /// <summary>
    /// An image, known only by its size.
    /// </summary>
    public class Texture : Object
    {
        public int width { get; set; }

        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>
    /// A part of a texture used as a 2D image.
    /// </summary>
    public class Sprite : Object
    {
        /// <summary>
        /// A sprite showing rect of texture. Throws ArgumentException when the rect goes past the
        /// texture's edges (ArgumentNullException, one of those, for no texture).
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            if (texture == null)
            {
                throw new ArgumentNullException(nameof(texture));
            }
            if (rect.x < 0f || rect.y < 0f || rect.xMax > texture.width || rect.yMax > texture.height)
            {
                throw new ArgumentException("Could not create sprite: the rectangle is outside the texture.");
            }
            return new Sprite();
        }
    }

    /// <summary>
    /// How a surface is drawn; here only its main texture.
    /// </summary>
    public class Material : Object
    {
        public Texture mainTexture { get; set; }
    }

    /// <summary>
    /// Draws an animated mesh; here it has nothing of its own.
    /// </summary>
    public class SkinnedMeshRenderer : Component
    {
    }
}
