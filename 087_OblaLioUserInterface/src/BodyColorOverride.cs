/*
 * ColorTexture snapshots a color material's color, texture alpha and texture placement into a
 * value that can be compared field by field. BodyColorOverride groups per-face colors and images
 * with a material and flags for transparent color or image faces.
 */
using System.Collections.Generic;
using OblaLio;
using OblaLio.Modeler;
using DxWrapper;

namespace OblaLio.UserInterface
{
    struct ColorTexture
    {
        internal ColorTexture(IColorMaterial cm, Texture texture, Vector4 rotate, Vector2 offset, Vector2 scale)
        {
            colorMaterial = cm;
            // The cast to IColor throws InvalidCastException if the material does not implement
            // IColor.
            color = (ColorValue)((IColor)cm).Color;
            this.texture = texture;
            alpha = cm.TextureAlpha;
            this.rotate = rotate;
            this.scale = scale;
            this.offset = offset;
        }
        internal IColorMaterial colorMaterial;
        internal ColorValue color;
        internal float alpha;
        internal Texture texture;
        internal Vector4 rotate;
        internal Vector2 offset;
        internal Vector2 scale;
        /// <summary>
        /// Default struct value: null material and texture, zero color, alpha and vectors.
        /// </summary>
        internal static ColorTexture Empty = new ColorTexture();

        internal bool Equals(ref ColorTexture other)
        {
            // Floats are compared exactly, and colorMaterial is not compared, so different
            // materials with identical values count as equal.
            return other.color == color
                && other.texture == texture
                && other.alpha == alpha
                && other.rotate.X == rotate.X
                && other.rotate.Y == rotate.Y
                && other.rotate.Z == rotate.Z
                && other.rotate.W == rotate.W
                && other.scale.X == scale.X
                && other.scale.Y == scale.Y
                && other.offset.X == offset.X
                && other.offset.Y == offset.Y;
        }
    }

    class BodyColorOverride
    {
        internal Dictionary<IFace, IColor> color;                       // default face color
        internal Dictionary<IFace, ColorTexture> image;                 // default face image
        internal IColorMaterial colorMaterial;
        internal bool hasTranspColorFace = false;
        internal bool hasTranspImageFace = false;
    }
}
