using OblaLio.Collections;
using System;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    /// <summary>Wraps an edge of a wire body as a fin, so that lofts can use wire body edges like fins.</summary>
    public class WireBodyFin : IFin, ITopologyWithPrecision, ITopology, OblaLio.Geometry.IBoundedSpatial, OblaLio.Geometry.IBounded, OblaLio.Geometry.ISpatial, OblaLio.Geometry.IHasExtremePoints, IDebugToString
    {
        /// <summary> Gets the fins for the Loft. </summary>
        internal static ICollection<IFin> GetFinsForLoft(IEdge edge)
        {
            var fins = new System.Collections.Generic.List<IFin>();
            if (edge == null || edge.IsDeleted) return fins;
            var finss = edge.Fins;
            // Real fins are returned when the ACIS modeler is in use or when the edge already has
            // fins; a wrapper is made only otherwise.
            if (DefaultModeler.IsAcis || finss.Count != 0) return finss;
            // Only a body with no faces, that is, a wire body, gets a wrapper fin; an edge on a
            // faced body with no fins yields an empty list.
            if (((IBodyWithFacesInternal)(edge.Body as ISolidBody)).Faces.Count == 0) fins.Add(WireBodyFin.GetFin(edge));
            return fins;
        }

        /// <summary> Gets the fin for the edge. </summary>
        static IFin GetFin(IEdge edge)
        {
            if (edge == null)
                return null;
            // The shared table is locked so that concurrent callers get one wrapper per edge
            // rather than two.
            lock (finTable)
            {
                // Wrappers are cached per edge, so repeated calls return the same fin while the
                // edge is still alive.
                return finTable.DemandValue(edge, WireBodyFin.CreateFin);
            }
        }

        /// <summary> Creates the Fin for the Edge.</summary>
        static IFin CreateFin(IEdge edge)
        {
            var finn = new WireBodyFin(edge);
            return finn;
        }

        /// <summary> Initializes a new instance of the <see cref="WireBodyFin"/> class.</summary>
        WireBodyFin(IEdge edge)
        {
            this.edge = edge;
        }

        /// <summary> Whether this instance is invalid. </summary>
        public bool IsDeleted { get { return edge.IsDeleted; } }
        /// <summary> Key for the Fin. </summary>
        public Key<IFin> Key { get { return new Key<IFin>(edge.Key.Value, DefaultModeler.Type); } }
        /// <summary> Key for the Fin as topology. </summary>
        Key<ITopology> ITopology.Key
        {
            get
            {
                return new Key<ITopology>(edge.Key.Value, DefaultModeler.Type);
            }
        }
        /// <summary> Never has a support surface.</summary>
        public OblaLio.Geometry.ISurface LostSupport
        {
            get { return null; }
            set { }
        }
        /// <summary> Start of fin.</summary>
        public IVertex Start { get { return edge.Start; } }
        /// <summary> End of fin.</summary>
        public IVertex End { get { return edge.End; } }
        /// <summary> Next Fin in loop</summary>
        public IFin Next
        {
            get
            {
                var endVertex = End;
                if (endVertex == null)
                    return null;

                var edgeOut = (IEdge)null;
                var edges = endVertex.Edges;
                // A single edge whose start and end are the same vertex is a closed loop, so it
                // follows itself.
                if (edges.Count == 1 && End == Start)
                    edgeOut = CollectionHelper.GetFirstMember(edges);
                else if (edges.Count == 2 && edges.Contains(Edge))
                    edgeOut = CollectionHelper.GetFirstMember(edges) == Edge ? CollectionHelper.GetLastMember(edges) : CollectionHelper.GetFirstMember(edges);
                // GetFin returns null for a null edge, so a dead end yields no next fin.
                return GetFin(edgeOut);
            }
        }
        /// <summary> Previous Fin in loop</summary>
        public IFin Previous
        {
            get
            {
                var startVertex = Start;
                if (startVertex == null)
                    return null;

                var edgeIn = (IEdge)null;
                var edges = startVertex.Edges;
                // The same rule as Next, but read from the start vertex.
                if (edges.Count == 1 && End == Start)
                    edgeIn = CollectionHelper.GetFirstMember(edges);
                else if (edges.Count == 2 && edges.Contains(Edge))
                    edgeIn = CollectionHelper.GetFirstMember(edges) == Edge ? CollectionHelper.GetLastMember(edges) : CollectionHelper.GetFirstMember(edges);
                return GetFin(edgeIn);
            }
        }
        /// <summary> Never under a faces' Loop.</summary>
        public ILoop Loop { get { return null; } }
        /// <summary> Never exists on a face.</summary>
        public IFace Face { get { return null; } }
        /// <summary> Never bounded.</summary>
        public OblaLio.Geometry.BoxUV BoxUV { get { return OblaLio.Geometry.BoxUV.Empty; } }
        /// <summary> Edge that the wirebodyfin wraps.</summary>
        public IEdge Edge { get { return edge; } }
        /// <summary> Body that owns the Edge.</summary>
        public IBody Body { get { return edge.Body; } }
        /// <summary> Returns a copy of the edge's underlying trimmed curve, not available for these..</summary>
        public OblaLio.Geometry.ITrimmedCurve GetTrimmedCurveCopy() { throw new System.NotImplementedException("Not implemented for WireBodyFin."); }
        /// <summary> Returns the pcurve representing the edge lying on its face.</summary>
        public OblaLio.Geometry.BSplineData GetPcurve() { throw new System.NotImplementedException("Not implemented for WireBodyFin."); }
        /// <summary> Computes the 2d pcurve for the fin. </summary>
        /// <returns> true if success, false otherwise </returns>
        public bool Create2DCurve() { throw new System.NotImplementedException("Not implemented for WireBodyFin."); }
        /// <summary>  Returns whether the support curve is reversed for this fin. </summary>
        public bool IsReversed
        {
            // A wire edge has no face to orient against, so the fin is never reversed.
            get { return false; }
            set { throw new System.NotImplementedException("Not implemented for WireBodyFin."); }
        }

        /// <summary> Returns whether the topology object has a computed local precision.</summary>
        /// <returns> true if has computed precision, false otherwise</returns>
        public bool HasPrecision { get { return edge.HasPrecision; } }

        /// <summary> Computes or retrieves the precision of the object based on the topology.</summary>
        public double ComputePrecision() { return edge.ComputePrecision(); }

        /// <summary> Cached value for precision. </summary>
        public double Precision { get { return edge.Precision; } }

        /// <summary> Computes or retrieves an extreme point that maximizes the dot product of a point with a set of provided normalized vectors.
        /// If all three vectors are parallel this will return the same point with all three calls. Each vector must be normalized. The three
        /// provided vectors must not be coplanar.</summary>
        /// <param name="dir1">A direction to test.</param>
        /// <param name="dir2">A second direction to test.</param>
        /// <param name="dir3">A third direction to test.</param>
        /// <param name="extremePoint">The resulting extreme point.</param>
        /// <returns> true if extreme point was computed, false otherwise.</returns>
        public bool TryGetExtremePoint(OblaLio.Geometry.Direction dir1, OblaLio.Geometry.Direction dir2, OblaLio.Geometry.Direction dir3, out OblaLio.Geometry.Point3D extremePoint)
        {
            return TryGetExtremePoint(dir1, dir2, dir3, OblaLio.Geometry.ModelerBehavior.ComputeExpensive, out extremePoint);
        }
        /// <summary> Computes or retrieves an extreme point that maximizes the dot product of a point with a set of provided normalized vectors.
        /// If all three vectors are parallel this will return the same point with all three calls. Each vector must be normalized.
        /// The three provided vectors must not be coplanar.</summary>
        /// <param name="dir1">A direction to test.</param>
        /// <param name="dir2">A second direction to test.</param>
        /// <param name="dir3">A third direction to test.</param>
        /// <param name="modelerBehavior">Indicates whether expensive actions are appropriate.</param>
        /// <param name="extremePoint">The resulting extreme point.</param>
        /// <returns> True if extreme point was computed, false otherwise. </returns>
        public bool TryGetExtremePoint(OblaLio.Geometry.Direction dir1, OblaLio.Geometry.Direction dir2, OblaLio.Geometry.Direction dir3, OblaLio.Geometry.ModelerBehavior modelerBehavior, out OblaLio.Geometry.Point3D extremePoint)
        {
            return Edge.TryGetExtremePoint(dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }

        ///<summary> Not available for wire body fins.</summary>
        /// <param name="frame">Observer frame.</param>
        /// <returns>Never returns.</returns>
        public ITopologyExtreme GetExtreme(OblaLio.Geometry.IFrame frame) { throw new System.NotImplementedException("Not implemented for WireBodyFin."); }

        /// <summary> Never has a model.</summary>
        public IModel Model
        {
            get
            {
                return null;
            }
        }
        /// <summary> Compute the surface normal at the point given by the proportion of the curve length.</summary>
        /// <param name="proportion">The curve length proportion.</param>
        /// <returns> The outward point normal at the proportion along the fin.</returns>
        public OblaLio.Geometry.Direction EvaluateOutwardNormalAtProportion(double proportion)
        {
            var face = Face;
            var edge = Edge;
            // Face is always null for these fins, so both normal evaluations always return a zero
            // direction.
            if (face == null || edge == null)
                return OblaLio.Geometry.Direction.Zero;
            return FaceGeometry.Normal(face, edge, proportion);
        }

        /// <summary> Compute the surface normal at the point given by the parameter along the support curve of the fin.</summary>
        /// <param name="parameter">Curve evaluation parameter.</param>
        /// <returns> The outward point normal at the point along the support curve.</returns>
        public OblaLio.Geometry.Direction EvaluateOutwardNormalAtParameter(double parameter)
        {
            var face = Face;
            var edge = Edge;
            if (face == null || edge == null)
                return OblaLio.Geometry.Direction.Zero;
            var interval = ((OblaLio.Geometry.ITrimmedCurve)edge).Interval;
            var proportion = interval.GetProportion(parameter);
            return FaceGeometry.Normal(face, edge, proportion);
        }

        /// <summary> Tells whether the edge contains a given point.</summary>
        /// <param name="point">The point to test</param>
        /// <returns>'true' if this object contains the specified point.</returns>
        public bool ContainsPoint(OblaLio.Geometry.Point3D point) { return ((OblaLio.Geometry.ISpatial)edge).ContainsPoint(point); }
        /// <summary> Returns the closest point on the edge to a given point.</summary>
        /// <param name="point">Point to project onto this object.</param>
        /// <returns> The closest point on this object to the given point.</returns>
        public OblaLio.Geometry.Point3D ProjectPoint(OblaLio.Geometry.Point3D point) { return ((OblaLio.Geometry.IHasCurve)edge).ProjectPoint(point).Point; }

        /// <summary>Returns the string of the wrapped edge.</summary>
        public override string ToString() { return edge.ToString(); }

        /// <summary> String to show for debugging.</summary>
        public string DebugToString() { return string.Empty; }

        /// <summary> Writes nothing.</summary>
        public void DebugWrite() { }
        /// <summary> Returns the bounding box of this object when transformed by a particular matrix.</summary>
        /// <param name="transf">Matrix to transform this object by.</param>
        /// <returns>Box bounding this object.</returns>
        public OblaLio.Geometry.Box GetBoundingBox(OblaLio.Geometry.Matrix transf)
        {
            return edge.GetBoundingBox(transf);
        }

        #region PrivateAttributes

        // Part of the Table of Fins Per Wirebody
        static OblaLio.Collections.WeakDictionary<IEdge, IFin> finTable = new OblaLio.Collections.WeakDictionary<IEdge, IFin>();
        /// <summary> The Edge assigned to this Fin. </summary>
        private readonly IEdge edge;

        #endregion

    }
}
