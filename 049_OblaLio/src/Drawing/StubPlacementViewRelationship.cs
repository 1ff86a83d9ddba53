using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.Drawing
{
    /// <summary>
    /// <c>StubPlacementViewRelationship</c> impementation, which has no options.
    /// </summary>
    [System.Serializable]
    class StubPlacementViewRelationship : StubViewRelationship, IPlacementViewRelationship
    {
        #region Placement relationship definition

        /// <summary>
        /// Computes a projected location of a point for this relationship.
        /// No projection for a stub relationship.
        /// </summary>
        /// <param name="parent">The parent of the relationship.</param>
        /// <param name="userPoint">User point for projection.</param>
        /// <returns>Projected user point.</returns>
        public Point3D ProjectPoint(IEvaluation parent, Point3D userPoint)
        {
            // No projection: the user point is returned unchanged.
            return userPoint;
        }

        /// <summary>
        /// Computes a projected location of a point for this relationship, and a donut point.
        /// No projection for a stub relationship.
        /// </summary>
        /// <param name="parent">The parent of the relationship.</param>
        /// <param name="throughPoint">The first point in the donut.</param>
        /// <param name="userPoint">User point for projection.</param>
        /// <returns>Projected user point.</returns>
        public Point3D ProjectPoint(IEvaluation parent, Point3D throughPoint, Point3D userPoint)
        {
            // The through point is ignored, and the user point is returned unchanged.
            return userPoint;
        }

        /// <summary>
        /// Use the relationship-specific logic to compute and return an alignment
        /// direction depending on the position of the first and user points. The
        /// alignment direction is then used to snap the user point to a direction
        /// from the first point, with a distance derivative for the difference.
        /// </summary>
        /// <param name="parent">The parent of the relationship.</param>
        /// <param name="throughPoint">The first point in the donut.</param>
        /// <param name="userPoint">User point for projection.</param>
        /// <returns>Alignment direction and distance difference pairs, empty if
        /// there is no alignment or update to this relationship.</returns>
        public IEnumerable<SnapDistance> SnapDistances(IEvaluation parent, Point3D throughPoint, Point3D userPoint)
        {
            // An empty sequence means there is no alignment to snap to.
            yield break; // no distance to snap to
        }

        /// <summary>
        /// This view relationship is parallel to its otherRelationship if the two
        /// relationships are align and have the same aligned direction.
        /// </summary>
        /// <param name="thisParent">The evaluation that owns this rel.</param>
        /// <param name="otherRelationship">Other relationship to compare to.</param>
        /// <param name="otherParent">Parent of the other relationship.</param>
        /// <returns>Return true if otherRelationship is align with the same
        /// direction as this relationship, otherwise false.</returns>
        public bool IsParallelTo(IEvaluation thisParent, IPlacementViewRelationship otherRelationship, IEvaluation otherParent)
        {
            // A stub has no direction, so it is never parallel to anything, including another
            // stub.
            return false;
        }

        #endregion
    }
}
