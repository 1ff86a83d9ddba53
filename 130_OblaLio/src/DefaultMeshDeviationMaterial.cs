/*
 * Provides a second shared placeholder color material, told apart from the general default only by
 * its type: every value matches DefaultColorMaterial, with no texture, light gray, the built-in
 * preview and a fixed usage count of 1. Count updates are ignored.
 */
using System;
using System.Drawing;

namespace OblaLio
{
    public class DefaultMeshDeviationMaterial : IColorMaterial
    {
        private DefaultMeshDeviationMaterial() { }

        /// <summary>
        /// Created when the type is first used; the private constructor makes it the only instance
        /// this class creates.
        /// </summary>
        private static IColorMaterial instance = new DefaultMeshDeviationMaterial();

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

        /// <summary>
        /// Nothing is counted, so no undo action is ever recorded for this material.
        /// </summary>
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
        /// Equality is a type check, so this placeholder never equals DefaultColorMaterial even
        /// though all its values match.
        /// </summary>
        bool IColor.Equals(IColor other)
        {
            return other is DefaultMeshDeviationMaterial;
        }

        public IColorMaterial ColorMaterial
        {
            get { return this; }
        }
    }
}
