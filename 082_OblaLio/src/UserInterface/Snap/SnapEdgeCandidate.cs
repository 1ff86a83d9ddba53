using System;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface.Snap
{
    /// <summary>
    /// The SnapEdgeCandidate is an IBounded representation of an evaluation that is being snapped to.
    /// <remarks> This is used to get the bounding regions of a edge, if one does not expose a way to do so normally. This is currently
    /// the way autodimensions use faces to figure out if a constraint can be placed.
    /// </remarks>
    /// </summary>
    public class SnapEdgeCandidate : IBounded, IEquatable<SnapEdgeCandidate>
    {
        /// <summary>
        /// The trimmed curve that this edge will use for snapping.
        /// </summary>
        private ITrimmedCurve trimCurve;

        /// <summary>
        /// Construct from a designe edge that is picked while snapping.
        /// </summary>
        /// <param name="edge">Modeler edge being snapped too.</param>
        /// <param name="copy">If true then copy that trimmed curve, else null it and just use our trim curve parameter.</param>
        public SnapEdgeCandidate(IEdge edge, bool copy)
        {
            // A transformed edge yields its own transformed copy; the copy flag has no effect for
            // it.
            if (edge is TransformedEdge transEdge)
                trimCurve = transEdge.GetTransformedTrimmedCurveCopy();
            else
            {
                var curve = edge.Curve;
                // Copying keeps the curve and interval as they are now, so later changes to the
                // edge do not affect this candidate.
                if (copy && (curve != null))
                    trimCurve = new TrimmedCurve(curve, (edge as ITrimmedCurve).Interval);
                else
                    trimCurve = edge;
            }
        }

        /// <summary>
        /// Constructor for cloning.
        /// </summary>
        SnapEdgeCandidate()
        {
        }

        /// <summary>
        /// Getter for our trimmed curve.
        /// </summary>
        public ITrimmedCurve TrimmedCurve
        {
            get { return this.trimCurve; }
        }

        /// <summary>
        /// Gets the boudning box for this edge being snapped too.
        /// </summary>
        /// <param name="trans">Used for higher dimensionality</param>
        /// <returns>The bounding box.</returns>
        public Box GetBoundingBox(Matrix trans)
        {
            return this.trimCurve.GetBoundingBox(trans);
        }

        /// <summary>
        /// Used for creating a clone of edge candidate for transforming.
        /// </summary>
        /// <param name="transform">Transformation matrix.</param>
        /// <returns>Transformed copy.</returns>
        public SnapEdgeCandidate CreateTransformedCopy(Matrix transform)
        {
            return new SnapEdgeCandidate
            {
                trimCurve = OblaLio.Geometry.TrimmedCurve.Create(this.trimCurve, transform),
            };
        }

        /// <summary>
        /// Checks our equality.
        /// </summary>
        /// <param name="snapEdgeCandidate">Edge to check against.</param>
        /// <returns>If the neighboring edges are the same.</returns>
        public bool Equals(SnapEdgeCandidate snapEdgeCandidate)
        {
            if (snapEdgeCandidate == null) { return false; }
            // Equality means geometric coincidence of the trimmed curves, not reference identity.
            return OblaLio.Geometry.TrimmedCurve.AreCoincident(trimCurve, snapEdgeCandidate.trimCurve);
        }

        /// <summary>
        /// Checks equality on this based on type.
        /// </summary>
        /// <param name="obj">Object type to check equality on.</param>
        /// <returns>Whether is the same.</returns>
        public override bool Equals(object obj)
        {
            if (this == obj) { return true; }
            return this.Equals(obj as SnapEdgeCandidate);
        }

        /// <summary>
        /// Hash code of this edge candidate.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // Equality is geometric coincidence within tolerance, so no curve property gives a
            // consistent hash; all candidates share one hash and Equals decides.
            return 0;
        }
    }
}
