/*
 * Public snapshots of internal surface materials: a KeyShot material carrying a category, name and
 * Bip string, or a texture carrying a file name. ToExternal picks the snapshot type by the
 * material's runtime type, and the values are copied when the snapshot is constructed.
 */
using System;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Api.V14
{
    [Serializable]
    public abstract class SurfaceMaterial
    {
        /// <summary>
        /// The base constructor ignores the material; each subclass copies what it exposes.
        /// </summary>
        internal SurfaceMaterial(IColorMaterial material)
        {
        }
    }

    [Serializable]
    public class KeyShotSurfaceMaterial : SurfaceMaterial
    {
        internal KeyShotSurfaceMaterial(LuxMaterial material)
            : base(material)
        {
            this.Category = material.Category;
            this.Name = material.Name;
            // Bip is computed once, here, with an empty string and zero as arguments, and stored.
            this.Bip = material.ToBip(string.Empty, 0);
        }

        public string Category { get; private set; }

        public string Name { get; private set; }

        public string Bip { get; private set; }
    }

    [Serializable]
    public class TextureSurfaceMaterial : SurfaceMaterial
    {
        internal TextureSurfaceMaterial(ColorTextured material)
            : base(material)
        {
            this.FileName = material.TextureFile;
        }

        public string FileName { get; private set; }
    }

    static class GraphicsMaterialHelper
    {
        public static SurfaceMaterial ToExternal(this IColorMaterial materialInternal)
        {
            if (materialInternal == null)
                return null;

            // The LuxMaterial check runs first, so a material that is both kinds becomes a
            // KeyShotSurfaceMaterial.
            LuxMaterial lux = materialInternal as LuxMaterial;
            if (lux != null)
                return new KeyShotSurfaceMaterial(lux);

            ColorTextured texture = materialInternal as ColorTextured;
            if (texture != null)
                return new TextureSurfaceMaterial(texture);

            // Any other material type gives null, just as a null input does.
            return null;
        }
    }
}
