using System;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9.Modeler
{
    /// <summary>Tessellation vertex for faceted surface rendering</summary>
    [Serializable]
    public struct FacetVertex
    {
        /// <summary>Initializes a new instance of the <see cref="FacetVertex"/> class</summary>
        /// <param name="position">Position of the vertex</param>
        /// <param name="normal">Normal vector of the surface at the vertex</param>
        public FacetVertex(Point position, Direction normal)
        {
            // Position and normal are fixed at construction; the struct has no setters, so values
            // are replaced only by constructing a new vertex.
            this.position = position;
            this.normal = normal;
        }

        /// <summary>Position of the facet vertex</summary>
        public Point Position
        {
            get { return position; }
        }

        /// <summary>Normal vector of the surface at the facet vertex</summary>
        public Direction Normal
        {
            get { return normal; }
        }
        #region data
        private readonly Point position;
        private readonly Direction normal;
        #endregion
    }
}
