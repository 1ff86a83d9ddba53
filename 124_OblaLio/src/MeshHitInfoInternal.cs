/*
 * Records the outcome of a mesh hit test: Code says what was hit (a facet vertex or edge, a
 * section polyline, an area of facets, or an edge loop), and only the fields for that kind are
 * filled. The static Create methods pick the matching constructor, and vertex, edge and empty hits
 * get Distance -1. Clone and TransformedCopy pass fresh Facets, Poly and Edges collections to the
 * full constructor, so the copy can change without touching the source. UpdateFacetIndex renumbers
 * facet references through indexMap, reading a shared indices array through a ref offset, so hits
 * must be updated in the order in which their indices were laid out.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio
{
    public class MeshHitInfoInternal : ICloneable<MeshHitInfoInternal>, ICloneable
    {
        #region ICloneable<MeshHitTestInfo> Members
        #region Constructor
        /// <summary>
        /// This initializes an empty instance of MeshHitInfoInternal that has null values.
        /// </summary>
        private MeshHitInfoInternal()
        {
            // Distance -1 marks that no distance was measured, as in the vertex and edge
            // constructors.
            this.Code = MeshPointCode.Undefined;
            this.Distance = -1;
        }
        #endregion

        #region MeshHitInfo Constructors
        /// <summary>
        /// Maps facetVertexIndex 0, 1, 2 to Vertex0, Vertex1, Vertex2; any other value leaves Code
        /// as Undefined, and the corner points and normals stay default.
        /// </summary>
        internal MeshHitInfoInternal(Point3D hitPoint, int facetIndex, int facetVertexIndex)
        {
            this.HitPoint = hitPoint;
            this.Distance = -1;
            this.facetIndex = facetIndex;
            var pointCode = MeshPointCode.Undefined;
            switch (facetVertexIndex)
            {
                case 0: pointCode = MeshPointCode.Vertex0; break;
                case 1: pointCode = MeshPointCode.Vertex1; break;
                case 2: pointCode = MeshPointCode.Vertex2; break;
            }
            this.Code = pointCode;
        }

        /// <summary>
        /// Edge hits carry no hit point or distance: HitPoint keeps its default and Distance is -1;
        /// facetEdgeIndex 0 to 2 selects Edge0 to Edge2, and anything else gives Undefined.
        /// </summary>
        internal MeshHitInfoInternal(int facetIndex, int facetEdgeIndex)
        {
            this.Distance = -1;
            this.facetIndex = facetIndex;
            var pointCode = MeshPointCode.Undefined;
            switch (facetEdgeIndex)
            {
                case 0: pointCode = MeshPointCode.Edge0; break;
                case 1: pointCode = MeshPointCode.Edge1; break;
                case 2: pointCode = MeshPointCode.Edge2; break;
            }
            this.Code = pointCode;
        }

        /// <summary>
        /// Section hit: stores the caller's poly array without copying, and facetIndex stays 0.
        /// </summary>
        internal MeshHitInfoInternal(Point3D hitPoint, double distance, Point3D[] poly)
        {
            this.HitPoint = hitPoint;
            this.Distance = distance;
            this.Code = MeshPointCode.Section;
            this.Poly = poly;
        }

        /// <summary>
        /// Area hit over a set of facets; the set is kept by reference, so later changes by the
        /// caller show here.
        /// </summary>
        internal MeshHitInfoInternal(Point3D hitPoint, double distance, HashSet<int> facets)
        {
            this.HitPoint = hitPoint;
            this.Distance = distance;
            this.Code = MeshPointCode.Area;
            this.Facets = facets;
        }

        internal MeshHitInfoInternal(Point3D hitPoint, double distance, HashSet<int> facets, int[] edgeIndices)
        {
            this.HitPoint = hitPoint;
            this.Distance = distance;
            this.Code = MeshPointCode.Area;
            this.Edges = edgeIndices;
            this.Facets = facets;
        }

        /// <summary>
        /// Loop hit: edge indices and poly are stored by reference, with no facet set.
        /// </summary>
        internal MeshHitInfoInternal(Point3D hitPoint, double distance, int[] edgeIndices, Point3D[] poly)
        {
            this.HitPoint = hitPoint;
            this.Distance = distance;
            this.Code = MeshPointCode.Loop;
            this.Edges = edgeIndices;
            this.Poly = poly;
        }
        #endregion

        /// <summary>
        /// Builds new Facets, Poly and Edges collections so the clone can be remapped by
        /// UpdateFacetIndex without altering the original; hit point, corners, normals, code and
        /// distance are copied across.
        /// </summary>
        public MeshHitInfoInternal Clone()
        {
            HashSet<int> cloneFacets = (Facets != null) ? new HashSet<int>(Facets) : null;
            Point3D[] clonePoly = (Poly != null) ? ArrayHelper.Copy(Poly) : null;
            int[] cloneEdges = (Edges != null) ? ArrayHelper.Copy(Edges) : null;

            return new MeshHitInfoInternal(this.HitPoint, this.FacetIndex, this.P0, this.P1, this.P2, this.N0, this.N1, this.N2, this.Code, this.Distance, clonePoly, cloneFacets, cloneEdges);
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
        #endregion

        #region Members
        #region Creation methods
        /// <summary>
        /// Applies transform to the hit point, the three corner points, the normals and every poly
        /// point; an empty Poly becomes null in the copy, facet and edge indices are copied
        /// unchanged, and Distance is copied as is.
        /// </summary>
        public MeshHitInfoInternal TransformedCopy(Matrix transform)
        {
            Point3D[] newPoly = null;
            if (this.Poly != null && this.Poly.Length > 0)
            {
                newPoly = new Point3D[this.Poly.Length];
                for (int i = 0; i < this.Poly.Length; i++)
                {
                    newPoly[i] = transform * (this.Poly[i]);
                }
            }

            var newFacets = (this.Facets != null) ? new HashSet<int>(this.Facets) : null;
            var newEdges = (this.Edges != null) ? ArrayHelper.Copy(this.Edges) : null;
            return new MeshHitInfoInternal(transform * (this.HitPoint), this.facetIndex, transform * P0, transform * P1,
                transform * P2, transform * N0, transform * N1, transform * N2, this.Code, this.Distance, newPoly,
                newFacets, newEdges);
        }

        public static MeshHitInfoInternal CreateSectionHitInfo(Point3D hitPoint, double distance, Point3D[] poly)
        {
            MeshHitInfoInternal info = new MeshHitInfoInternal(hitPoint, distance, poly);
            return info;
        }

        /// <summary>
        /// Duplicate indices collapse in the set, so indices [4, 4, 7] yield two facets; a null
        /// array throws.
        /// </summary>
        public static MeshHitInfoInternal CreateAreaHitInfo(Point3D hitPoint, double distance, int[] indices)
        {
            var facets = new HashSet<int>();
            for (int i = 0; i < indices.Length; ++i)
                facets.Add(indices[i]);
            MeshHitInfoInternal info =
                new MeshHitInfoInternal(hitPoint, distance, facets);
            return info;
        }

        /// <summary>
        /// Area hit for one facet, with no edge indices.
        /// </summary>
        public static MeshHitInfoInternal CreateAreaHitInfo(Point3D hitPoint, double distance, int facetIndex)
        {
            var facets = new HashSet<int>();
            facets.Add(facetIndex);
            MeshHitInfoInternal info =
                new MeshHitInfoInternal(hitPoint, distance, facets);
            return info;
        }

        /// <summary>
        /// Like the single-facet form, but also keeps the given edge index array by reference.
        /// </summary>
        public static MeshHitInfoInternal CreateAreaHitInfo(Point3D hitPoint, double distance, int facetIndex, int[] edgeIndices)
        {
            var facets = new HashSet<int>();
            facets.Add(facetIndex);
            MeshHitInfoInternal info =
                new MeshHitInfoInternal(hitPoint, distance, facets, edgeIndices);
            return info;
        }

        public static MeshHitInfoInternal CreateEdgeLoopHitInfo(Point3D hitPoint, double distance, int[] edgeIndices, Point3D[] poly)
        {
            MeshHitInfoInternal info =
                new MeshHitInfoInternal(hitPoint, distance, edgeIndices, poly);
            return info;
        }

        /// <summary>
        /// facetVertexIndex must be 0, 1 or 2 to give a vertex code; otherwise Code is Undefined.
        /// </summary>
        public static MeshHitInfoInternal CreateVertexHitInfo(Point3D hitPoint, int facetIndex, int facetVertexIndex)
        {
            MeshHitInfoInternal info = new MeshHitInfoInternal(hitPoint, facetIndex, facetVertexIndex);
            return info;
        }

        public static MeshHitInfoInternal CreateEdgeHitInfo(int facetIndex, int facetEdgeIndex)
        {
            MeshHitInfoInternal info = new MeshHitInfoInternal(facetIndex, facetEdgeIndex);
            return info;
        }
        #endregion

        #region Empty field
        /// <summary>
        /// Represents an empty MeshHitInfoInternal
        /// </summary>
        public static MeshHitInfoInternal Empty = new MeshHitInfoInternal();
        #endregion
        #region Management methods
        /// <summary>
        /// Updates the MeshHitInfo's indices based on the given parameters
        /// </summary>
        /// <param name="indices">Source indices</param>
        /// <param name="indexMap">Destination indices</param>
        /// <param name="offset">Offset for source indices</param>
        public void UpdateFacetIndex(int[] indices, int[] indexMap, ref int offset)
        {
            // Codes numerically below Section use the single facetIndex and consume exactly one
            // entry; for example, with offset 3 facetIndex becomes indexMap[indices[3]] and offset
            // ends at 4.
            if ((int)this.Code < (int)MeshPointCode.Section)
                this.facetIndex = indexMap[indices[offset++]];
            else if (this.Facets != null)
            {
                // Count is taken before Clear; hits without Facets consume no indices, and indexMap values
                // that coincide shrink the set.
                int count = this.Facets.Count;
                this.Facets.Clear();
                // Example: Facets {2, 9} with offset 5 reads indices[5] and indices[6], adds their
                // indexMap values and leaves offset at 7.
                while (count > 0)
                {
                    this.Facets.Add(indexMap[indices[offset++]]);
                    count--;
                }
            }
        }
        #endregion
        #region Fields
        /// <summary>
        /// Point where the hit was found; left at its default for edge hits.
        /// </summary>
        public readonly Point3D HitPoint;
        /// <summary>
        /// Do not set directly, use CreateVertexHitInfo or CreateEdgeHitInfo
        /// </summary>
        int facetIndex;

        /// <summary>
        /// Facet corners and their normals, set only by the full constructors and transformed by
        /// TransformedCopy.
        /// </summary>
        public readonly Point3D P0;
        public readonly Point3D P1;
        public readonly Point3D P2;
        public readonly Direction N0;
        public readonly Direction N1;
        public readonly Direction N2;
        /// <summary>
        /// UV parameters, set only by the compatibility constructor.
        /// </summary>
        public readonly ParamUV T0;
        public readonly ParamUV T1;
        public readonly ParamUV T2;
        /// <summary>
        /// Kind of hit; UpdateFacetIndex relies on its numeric order relative to Section.
        /// </summary>
        public readonly MeshPointCode Code;
        /// <summary>
        /// -1 for vertex, edge and empty hits.
        /// </summary>
        public readonly double Distance;
        /// <summary>
        /// Public and mutable; UpdateFacetIndex rewrites it in place.
        /// </summary>
        public HashSet<int> Facets;
        public int[] Edges;
        public readonly Point3D[] Poly;
        #endregion
        #region Properties
        /// <summary>
        /// Depending on context, this might refer to the index of a facet or an edge.
        /// </summary>
        public int FacetIndex { get { return this.facetIndex; } }
        #endregion
        #endregion
        #region Constructor
        
        /// <summary>
        /// Full constructor without edges: Edges stays null and T0 to T2 stay default.
        /// </summary>
        public MeshHitInfoInternal(Point3D hitPoint, int index, Point3D p0, Point3D p1, Point3D p2, Direction n0, Direction n1, Direction n2,

            MeshPointCode code, double distance, Point3D[] poly, HashSet<int> facets)
        {
            this.facetIndex = index;
            this.HitPoint = hitPoint;
            this.Distance = distance;
            this.Code = code;
            this.P0 = p0;
            this.P1 = p1;
            this.P2 = p2;
            this.N0 = n0;
            this.N1 = n1;
            this.N2 = n2;
            this.Poly = poly;
            this.Facets = facets;
        }
        
        /// <summary>
        /// Used by Clone and TransformedCopy, which pass in their own copies of the collections.
        /// </summary>
        public MeshHitInfoInternal(Point3D hitPoint, int index, Point3D p0, Point3D p1, Point3D p2, Direction n0, Direction n1, Direction n2,
           MeshPointCode code, double distance, Point3D[] poly, HashSet<int> facets, int[] edges)
        {
            this.facetIndex = index;
            this.HitPoint = hitPoint;
            this.Distance = distance;
            this.Code = code;
            this.P0 = p0;
            this.P1 = p1;
            this.P2 = p2;
            this.N0 = n0;
            this.N1 = n1;
            this.N2 = n2;
            this.Poly = poly;
            this.Facets = facets;
            this.Edges = edges;
        }
        #endregion
        #region Compatibility constructors
        /// <summary>
        /// DO NOT USE.
        /// Only used for compatibility between old and new code.
        /// </summary>
        public MeshHitInfoInternal(Point3D hitPoint, int index, Point3D p0, Point3D p1, Point3D p2, Direction n0, Direction n1, Direction n2,
            ParamUV t0, ParamUV t1, ParamUV t2, MeshPointCode code, double distance)
        {
            // Leaves Poly, Facets and Edges null; it is the only constructor that sets T0 to T2.
            this.facetIndex = index;
            this.HitPoint = hitPoint;
            this.Distance = distance;
            this.Code = code;
            this.P0 = p0;
            this.P1 = p1;
            this.P2 = p2;
            this.N0 = n0;
            this.N1 = n1;
            this.N2 = n2;
            this.T0 = t0;
            this.T1 = t1;
            this.T2 = t2;
        }
        #endregion
    }
}
