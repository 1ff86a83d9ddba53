namespace OblaLio.Api.V23 {
    using OblaLio;
    using OblaLio.Api.V23;
    using Geometry = OblaLio.Api.V23.Geometry;
    using OblaLio.Geometry;
    
    internal static class GraphicsMaterialHelper {
        
        /// <summary>
        /// Null maps to null. The LuxMaterial check comes first, so a material matching both types
        /// becomes a KeyShotSurfaceMaterial.
        /// </summary>
        public static SurfaceMaterial ToExternal(this OblaLio.IColorMaterial materialInternal) {
            if ((null == materialInternal)) {
                return null;
            }
            var material = (materialInternal as LuxMaterial);
            if ((null != material)) {
                return new KeyShotSurfaceMaterial(material);
            }
            OblaLio.ColorTextured texturedMaterial = (materialInternal as OblaLio.ColorTextured);
            if ((null != texturedMaterial)) {
                return new TextureSurfaceMaterial(texturedMaterial);
            }
            // Any other material type gives null, just as a null input does.
            return null;
        }
    }
}
