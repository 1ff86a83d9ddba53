namespace OblaLio.Api.V13
{
    using System;

    /// <summary>
    /// Metadata containing surface material information.  Use this class to get to the
    /// underlying material type.
    /// </summary>
    [Serializable]
    public abstract class SurfaceMaterial
    {
        /// <summary>
        /// The material argument is not stored; subclasses copy the fields they expose, so the
        /// metadata is a snapshot taken at construction.
        /// </summary>
        internal SurfaceMaterial(IColorMaterial material)
        {
        }
    }

    /// <summary>
    /// Metadata containing information about a KeyShot material.
    /// </summary>
    [Serializable]
    public class KeyShotSurfaceMaterial : SurfaceMaterial
    {
        internal KeyShotSurfaceMaterial(LuxMaterial material)
            : base(material)
        {
            Category = material.Category;
            Name = material.Name;
            // The bip text is produced once here with an empty string and 0 as arguments; later
            // changes to the material do not update it.
            Bip = material.ToBip(string.Empty, 0);
        }

        /// <summary>
        /// KeyShot Material category, or null if material has no category.
        /// </summary>
        public string Category { get; private set; }

        /// <summary>
        /// KeyShot Material name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// KeyShot material, in .bip format.
        /// See <see cref="KeyShot.SetSelectionColor"/>.
        /// </summary>
        public string Bip { get; private set; }
    }

    /// <summary>
    /// Metadata containing information about a textured material.
    /// </summary>
    [Serializable]
    public class TextureSurfaceMaterial : SurfaceMaterial
    {
        internal TextureSurfaceMaterial(ColorTextured material)
            : base(material)
        {
            FileName = material.TextureFile;
        }

        /// <summary>
        /// The texture file, with a partial path (i.e. relative to
        /// OblaLioInstallDirectory/Textures/).
        /// </summary>
        public string FileName { get; private set; }
    }

    static class GraphicsMaterialHelper
    {
        /// <summary>
        /// Returns null for a null material and for any material kind other than the two handled
        /// here, so callers must expect null even for a real material.
        /// </summary>
        public static SurfaceMaterial ToExternal(this IColorMaterial materialInternal)
        {
            if (materialInternal == null)
                return null;

            // Each type test returns on its first match; if a material matched more than one
            // branch, this order decides which wrapper it gets.
            var keyShotMaterial = materialInternal as LuxMaterial;
            if (keyShotMaterial != null)
                return new KeyShotSurfaceMaterial(keyShotMaterial);

            var textureMaterial = materialInternal as ColorTextured;
            if (textureMaterial != null)
                return new TextureSurfaceMaterial(textureMaterial);

            return null;
        }
    }
}
