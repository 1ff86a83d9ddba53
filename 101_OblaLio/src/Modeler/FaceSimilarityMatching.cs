/*
 * Builds comparable signatures of edges so that two faces can be tested for a match under a given
 * transform. Each point signature stores an edge end point, the curve tangent there and the
 * surface normal there. Each one is flipped by the caller's reversal flags, and the tangent is
 * made perpendicular to the normal. An edge signature bundles the point signatures of one edge. It
 * compares them pairwise after mapping this side's point, tangent and normal through the
 * transform. Default values of either struct act as wildcards that match anything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Signature of an edge as two points with tangent and normal directions.
    /// </summary>
    internal struct EdgeSignature
    {
        private readonly IEdge edge;
        private readonly IList<PointSignature> points;
        /// <summary>
        /// The default value has a null edge, so IsAttachment is true and it matches every other
        /// edge signature.
        /// </summary>
        public static readonly EdgeSignature Attachment = default(EdgeSignature);
        public EdgeSignature(IEdge edge, IList<PointSignature> points)
        {
            this.edge = edge;
            this.points = points;
        }

        public bool IsAttachment { get { return edge == null; } }

        public IEdge Edge { get { return edge; } } public IList<PointSignature> Points { get { return points; } }

        /// <summary>
        /// An attachment on either side matches the other signature; otherwise point counts must
        /// agree and points are compared pairwise in order.
        /// </summary>
        public bool Matches(EdgeSignature other, Matrix transToOther)
        {
            // The wildcard works from both sides, so an attachment on this side or on the other
            // side ends the test as a match before the point lists, which may be null, are
            // touched.
            if (this.IsAttachment || other.IsAttachment)
                return true;
            if (points.Count != other.points.Count)
                return false;
            for (int ii = 0; ii < points.Count; ++ii)
                if (!points[ii].Matches(other.points[ii], transToOther))
                    return false;
            return true;
        }
    }

    /// <summary>
    /// Signature of a point, given curve and surface.
    /// </summary>
    internal struct PointSignature
    {
        private readonly Point3D point;
        private readonly Direction tangent;
        private readonly Direction normal;

        /// <summary>
        /// The default value has a zero normal, so IsEmpty is true and Matches treats it as a
        /// wildcard.
        /// </summary>
        public static readonly PointSignature Empty = default(PointSignature);

         /// <summary>
         /// Takes an arbitrary point rather than an edge end and projects it onto the curve and
         /// surface. Unlike the public constructor, it leaves the tangent as projected, without
         /// removing its normal component.
         /// </summary>
         private PointSignature(Point3D point, IEdge edge, bool curveIsReversed, ISurface surface, bool surfaceIsReversed)
        {
            ICurve curve = edge.Curve;

            this.point = point;
            tangent = curve.ProjectPoint(point).Tangent;
            if (curveIsReversed)
                tangent = -tangent;

            normal = surface.ProjectPoint(point).Normal;
            if (surfaceIsReversed)
                normal = -normal;

            bool edgeHasPrecision = ((ITopologyWithPrecision)edge).HasPrecision;
        }


       public PointSignature(EdgeVertex edgeVertex, IEdge edge, bool curveIsReversed, ISurface surface, bool surfaceIsReversed)
       {
           // edgeVertex selects which end of the edge is sampled; any value other than Start takes
           // the end vertex.
           Point3D edgeEndPoint = (edgeVertex == EdgeVertex.Start) ? edge.Start.Position : edge.End.Position;
            point = edgeEndPoint;
            ICurve curve = edge.Curve;
            tangent = curve.ProjectPoint(edgeEndPoint).Tangent;
            if (curveIsReversed)
                tangent = -tangent;

            normal = surface.ProjectPoint(edgeEndPoint).Normal;
            if (surfaceIsReversed)
                normal = -normal;

            // Removes the normal component so the tangent lies in the surface's tangent plane.
            // Example: tangent (0.707, 0, 0.707) and normal (0, 0, 1) have a dot product of 0.707.
            // Subtracting 0.707·(0, 0, 1) leaves (0.707, 0, 0), whose direction is (1, 0, 0).
            if (!Accuracy.LengthIsZero(Vector.Dot(tangent, normal)))
            {
                Vector temp = tangent.UnitVector - Vector.Dot(normal, tangent)* normal;
                tangent = temp.Direction;
            }
        }

        public bool IsEmpty { get { return normal.IsZero; } }

        /// <summary>
        /// Builds a frame at the point with the tangent and normal as axes; two signatures' frames
        /// can be combined into the transform that Matches expects.
        /// </summary>
        public Matrix Transform { get { return Matrix.CreateTransformToFrame(point, tangent, normal); } }

        public bool Matches(PointSignature other, Matrix transToOther)
        {
            // Only an empty signature on this side is a wildcard. An empty other is compared
            // component by component like any other value.
            if (IsEmpty)
                return true;
            return
                transToOther * point == other.point &&
                transToOther * tangent == other.tangent &&
                transToOther * normal == other.normal;
        }
    }
}
