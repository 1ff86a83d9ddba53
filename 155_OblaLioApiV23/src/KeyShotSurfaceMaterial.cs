namespace OblaLio.Api.V23 {
    using System;
    using OblaLio;
    using OblaLio.Api.V23;
    using Geometry = OblaLio.Api.V23.Geometry;
    using OblaLio.Geometry;
    
    [Serializable()]
    public class KeyShotSurfaceMaterial : SurfaceMaterial {
        
        /// <summary>
        /// Copies the material fields once at construction. Later changes to the source material do
        /// not show here.
        /// </summary>
        internal KeyShotSurfaceMaterial(LuxMaterial material) : 
                base(material) {
            this.Category = material.Category;
            this.Name = material.Name;
            // ToBip is called with an empty string and zero as its arguments.
            this.Bip = material.ToBip(string.Empty, 0);
        }
        
        /// <summary>
        /// <para>Returns material category.</para>
        /// </summary>
        public string Category { get; private set; }
        
        /// <summary>
        /// <para>Returns material name.</para>
        /// </summary>
        public string Name { get; private set; }
        
        /// <summary>
        /// <para>Returns the material’s BIP.</para>
        /// </summary>
        public string Bip { get; private set; }
    }
}
