using System;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V9.Modeler
{
    /// <summary>Faceted tessellation for a face</summary>
    [Serializable]
    public class FaceTessellation
    {
        /// <summary>Initializes a new instance of the <see cref="FaceTessellation"/> class</summary>
        /// <param name="faceRendering">Face tessellation data from the API</param>
        /// <param name="facetSense">Orientation of the facet loops</param>
        internal FaceTessellation(OblaLio.Modeler.IFaceRendering faceRendering, FacetSense facetSense)
        {
            // All data is copied at construction, so the tessellation stays valid and serializable
            // after the face changes or the host object goes away.
            facetCount = faceRendering.FacetCount;
            vertices =
                CollectionHelper.ToArray<OblaLio.Modeler.FacetVertex, FacetVertex>(faceRendering.Vertices,
                    facetVertex => new FacetVertex(Point.Wrap(facetVertex.Position), Direction.Wrap(facetVertex.Normal)));
            // facetSense is passed to every strip so all strips share one loop orientation.
            facetStrips =
                CollectionHelper.ToArray<OblaLio.Modeler.IFacetStrip, FacetStrip>(faceRendering.FacetStrips,
                    facetStrip => new FacetStrip(facetStrip, facetSense));
        }

        /// <summary>Total number of facets in this tessellation</summary>
        public int FacetCount
        {
            get { return facetCount; }
        }

        /// <summary>Vertices in the tessellation</summary>
        public System.Collections.Generic.IList<FacetVertex> Vertices
        {
            // Read-only views over the private arrays stop callers from editing the stored
            // vertices.
            get { return Array.AsReadOnly(vertices); }
        }

        /// <summary>Facets in the tessellation</summary>
        public System.Collections.Generic.ICollection<FacetStrip> FacetStrips
        {
            get { return Array.AsReadOnly(facetStrips); }
        }

        #region data
        private readonly int facetCount;
        private readonly FacetVertex[] vertices;
        private readonly FacetStrip[] facetStrips;
        #endregion
    }
}
