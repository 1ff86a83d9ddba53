/*
 * Copies a color material's color and texture settings into a plain value struct. The color is
 * held as a 32-bit ARGB integer.
 */
using System.Drawing;
using System.Diagnostics.CodeAnalysis;

namespace OblaLio.UserInterface
{
    public struct MaterialKey
    {
        public int ColorValue;
        public string TextureFile;
        public float TextureAlpha;
        public float TextureOffsetX;
        public float TextureOffsetY;
        public float TextureScaleX;
        public float TextureScaleY;
        public float TextureAngle;
        public short TextureAddressModeX;
        public short TextureAddressModeY;

        /// <summary>
        /// A null color throws on the first read. Because the struct has no Equals override, two
        /// keys built from matching settings are equal field by field under ValueType.Equals.
        /// </summary>
        public MaterialKey(OblaLio.IColorMaterial color)
        {
            this.ColorValue = color.Color.ToArgb();
            this.TextureFile = color.TextureFile;
            this.TextureAlpha = color.TextureAlpha;
            this.TextureOffsetX = color.TextureOffsetX;
            this.TextureOffsetY = color.TextureOffsetY;
            this.TextureScaleX = color.TextureScaleX;
            this.TextureScaleY = color.TextureScaleY;
            this.TextureAngle = color.TextureAngle;
            this.TextureAddressModeX = color.TextureAddressModeX;
            this.TextureAddressModeY = color.TextureAddressModeY;
        }
    }
}
