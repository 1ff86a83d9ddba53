namespace OblaLio.Api.V23 {
    using System.Collections.Generic;
    using System.Drawing;
    using OblaLio.Api.V23;
    using OblaLio.Geometry;
    
    /// <summary>
    /// Holds the references passed in without copying. Changes to the bitmap or dictionary show
    /// through.
    /// </summary>
    public class MeshColorMap {
        private readonly Bitmap colorMap;
        private readonly Color defaultColor;
        /// <summary>
        /// Keyed by int, each entry giving a PointUV.
        /// </summary>
        private readonly IDictionary<int, Geometry.PointUV> vertexParams;

        public MeshColorMap(Bitmap colorMap, Color defaultColor, IDictionary<int, Geometry.PointUV> vertexParams) {
            // Both reference arguments are required. defaultColor is a struct and cannot be null.
            Argument.ObjectIsNotNull("colorMap", colorMap);
            Argument.ObjectIsNotNull("vertexParams", vertexParams);
            this.colorMap = colorMap;
            this.defaultColor = defaultColor;
            this.vertexParams = vertexParams;
        }

        public Bitmap ColorMap {
            get {
                 return this.colorMap;
            }
        }
        
        public Color DefaultColor {
            get {
                 return this.defaultColor;
            }
        }

        public IDictionary<int, Geometry.PointUV> VertexParams {
            get {
                return this.vertexParams;
            }
        }
    }
}
