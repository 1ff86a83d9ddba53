namespace OblaLio.Api.V23 {
    using System;
    using OblaLio;
    using OblaLio.Api.V23;
    using Geometry = OblaLio.Api.V23.Geometry;
    using OblaLio.Geometry;
    
    [Serializable()]
    public class TextureSurfaceMaterial : SurfaceMaterial {
        
        /// <summary>
        /// Keeps only the file name of the texture. The offset, scale and angle come from the base
        /// class.
        /// </summary>
        internal TextureSurfaceMaterial(OblaLio.ColorTextured material) : 
                base(material) {
            this.FileName = material.TextureFile;
        }
        
        /// <summary>
        /// <para>Returns name of the texture graphics file.</para>
        /// </summary>
        public string FileName { get; private set; }
    }
}
