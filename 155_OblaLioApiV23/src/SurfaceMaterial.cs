namespace OblaLio.Api.V23 {
    using System;
    using OblaLio;
    using OblaLio.Api.V23;
    using Geometry = OblaLio.Api.V23.Geometry;
    using OblaLio.Geometry;
    
    /// <summary>
    /// <para>Contains information specific to a material type.</para>
    /// </summary>
    [Serializable()]
    public abstract class SurfaceMaterial {
        
        /// <summary>
        /// Converts internal texture settings to the public form. The X and Y fields become U and
        /// V.
        /// </summary>
        internal SurfaceMaterial(OblaLio.IColorMaterial material) {
            this.TextureOffsetU = material.TextureOffsetX;
            this.TextureOffsetV = material.TextureOffsetY;
            // Scales by 32 to give the public unit, so an internal scale of 0.5 gives 16.
            this.TextureScaleU = (material.TextureScaleX * 32f);
            this.TextureScaleV = (material.TextureScaleY * 32f);
            // The internal angle is turned into radians by AngleHelper.ToRadians, and the public
            // TextureAngle is given in radians.
            this.TextureAngle = AngleHelper.ToRadians(material.TextureAngle);
        }
        
        /// <summary>
        /// <para>Returns U texture offset.</para>
        /// </summary>
        public float TextureOffsetU { get; private set; }

        /// <summary>
        /// <para>Returns V texture offset.</para>
        /// </summary>
        public float TextureOffsetV { get; private set; }

        /// <summary>
        /// <para>Returns U texture scale.</para>
        /// </summary>
        public float TextureScaleU { get; private set; }

        /// <summary>
        /// <para>Returns V texture scale.</para>
        /// </summary>
        public float TextureScaleV { get; private set; }

        /// <summary>
        /// <para>Returns texture applied angle in radians.</para>
        /// </summary>
        public double TextureAngle { get; private set; }
    }
}
