using System.Collections.Generic;

using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;

namespace SyreNor.Utilities
{
    /// <summary>
    /// The facets of a body's faces and the polylines of its edges, as sent with the body's cells.
    /// A new one holds no face and no edge.
    /// </summary>
    internal class TessellationData
    {
        public TessellationData()
        {
            FaceTessellation = new Dictionary<Face, FaceTessellation>();
            EdgeTessellation = new Dictionary<Edge, ICollection<Point>>();
        }

        public IDictionary<Face, FaceTessellation> FaceTessellation { get; set; }

        public IDictionary<Edge, ICollection<Point>> EdgeTessellation { get; set; }

        /// <summary>
        /// Set once the edges' polylines have been gathered with the faces' facets.
        /// </summary>
        public bool EdgeDataIncluded { get; set; }
    }
}
