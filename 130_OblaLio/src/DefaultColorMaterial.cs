/*
 * Provides a single shared placeholder color material with no texture: fixed neutral settings, a
 * light gray color and the built-in default preview. Its usage count is always 1 and count updates
 * do nothing, so it never takes part in the undo-tracked counting that textured materials use.
 */
using System;
using System.Drawing;

namespace OblaLio
{
    public class DefaultColorMaterial : IColorMaterial
    {
        /// <summary>
        /// The private constructor leaves Instance as the only object this class creates.
        /// </summary>
        private DefaultColorMaterial() { }

        private static IColorMaterial instance = new DefaultColorMaterial();

        public static IColorMaterial Instance { get { return instance; } }

        public string FullName
        {
            get { return String.Empty; }
        }

        public string Category
        {
            get { return String.Empty; }
        }

        public string Name
        {
            get { return String.Empty; }
        }

        public string RawName
        {
            get { return String.Empty; }
        }

        public string TextureFile
        {
            get { return null; }
        }

        public float TextureAlpha
        {
            get { return 1f; }
        }

        public float TextureOffsetX
        {
            get { return 0f; }
        }

        public float TextureOffsetY
        {
            get { return 0f; }
        }

        public float TextureScaleX
        {
            get { return 1f; }
        }

        public float TextureScaleY
        {
            get { return 1f; }
        }

        public float TextureAngle
        {
            get { return 0f; }
        }

        public short TextureAddressModeX
        {
            get { return 1; }
        }

        public short TextureAddressModeY
        {
            get { return 1; }
        }

        public void UpdateUsageCount(bool increment)
        {
        }

        public int UsageCount
        {
            get { return 1; }
        }

        public Image DefaultImage
        {
            get { return Properties.Resources.DefaultColorMaterial32; }
        }

        public Color Color
        {
            get { return Color.LightGray; }
        }

        /// <summary>
        /// Equal only to another DefaultColorMaterial; DefaultMeshDeviationMaterial has the same
        /// values but compares unequal.
        /// </summary>
        bool IColor.Equals(IColor other)
        {
            return other is DefaultColorMaterial;
        }

        /// <summary>
        /// Returns itself, so code asking for the material behind this color gets the same object
        /// back.
        /// </summary>
        public IColorMaterial ColorMaterial
        {
            get { return this; }
        }
    }
}
