/*
 * Holds the geometry that belongs to one edge: a curve, whether that curve runs against the edge,
 * a settable fixed flag and a tolerance. The shorter constructors chain into the five-argument one
 * and fill in defaults from the edge itself: its curve and sense, a false fixed flag and its
 * precision. The test-point constructors instead work out the sense by comparing tangents at one
 * point. FindEdgeGeometry finds the entry for a given edge in a sequence of these objects.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    using Collections;

    public partial class EdgeGeometry : IEdgeGeometry
    {
        private IEdge edge;
        private ICurve curve;
        private bool reversed;
        private bool edgeFixed;
        private double tolerance;


        //=============================================================================================
        public static TEdgeGeometry FindEdgeGeometry<TEdgeGeometry>(IEnumerable<TEdgeGeometry> geometries, IEdge edge) where TEdgeGeometry : IEdgeGeometry
        {
            // A null sequence is treated like one with no match, so callers get default (null for
            // reference types) instead of an exception.
            if (geometries == null)
                return default(TEdgeGeometry);
            // Linear scan that returns the first entry whose Edge matches; null entries are
            // skipped, and later duplicates for the same edge are never reached.
            foreach (TEdgeGeometry edge1 in geometries)
                if (edge1 != null && edge1.Edge == edge)
                    return edge1;
            return default(TEdgeGeometry);
        }


        /// <summary>
        /// The edge's own curve and sense.
        /// </summary>
        public EdgeGeometry(IEdge edge)
            : this(edge, edge.Curve, edge.IsReversed)
        {
        }

        public EdgeGeometry(IEdge edge, ICurve curve, bool reversed)
            : this(edge, curve, reversed, false)
        {
        }

        public EdgeGeometry(IEdge edge, ICurve curve, bool reversed, bool edgeFixed)
            : this(edge, curve, reversed, edgeFixed, edge.Precision)
        {
        }

        public EdgeGeometry(IEdge edge, ICurve curve, bool reversed, bool edgeFixed, double tolerance)
        {
            this.edge = edge;
            this.curve = curve;
            this.reversed = reversed;
            this.edgeFixed = edgeFixed;
            this.tolerance = tolerance;
        }

        /// <summary>
        /// The curve is reversed when its tangent at testPoint (the edge's mid point when none is
        /// given) runs against the edge's.
        /// </summary>
        public EdgeGeometry(IEdge edge, ICurve curve, Point3D? testPoint, double tolerance)
            : this(edge, curve, false, false, tolerance)
        {
            // Sense is judged where the given point projects onto each curve; with no point the
            // edge's mid point is used.
            Point3D point = testPoint ?? edge.MidPoint;
            // A negative dot product means the tangents point apart, e.g. edge tangent (1,0,0)
            // against curve tangent (-1,0,0) gives -1, so reversed is true; exactly perpendicular
            // tangents give 0 and count as not reversed. The curve has to implement IHasCurve or
            // the cast throws.
            this.reversed = Vector.Dot(edge.ProjectPointToCurve(point).Tangent, ((IHasCurve)curve).ProjectPoint(point).Tangent) < 0;
        }

        /// <summary>
        /// Constructor for implementations in this library.
        /// </summary>
        public EdgeGeometry(IEdge edge, ICurve curve, Point3D? testPoint)
            : this(edge, curve, testPoint, edge.Precision)
        {
            this.tolerance = Accuracy.LengthAccuracy;
        }



        //=============================================================================================
        public IEdge Edge
        {
            get { return edge; }
        }

        public ICurve Curve
        {
            get { return curve; }
        }

        public bool IsReversed
        {
            get { return reversed; }
        }

        public bool EdgeFixed
        {
            get { return edgeFixed; }
            set
            {
                // EdgeFixed is the only value that can change after construction; the edge, curve,
                // sense and tolerance are set once.
                edgeFixed = value;
            }
        }

        public double Tolerance
        {
            get { return tolerance; }
        }

    }
}
