using System.Collections.Generic;

using OblaLio.Geometry;


namespace OblaLio.UserInterface.Snap
{
    /// <summary>
    /// Defines the criteria used by OnCurve (Sticky) and ToPoint (Snap or Weld) snapping.
    /// </summary>
    /// <remarks>
    /// OnCurve snapping maintains a persistent hit track (currentSnapInfos), which is a list of track points along the paths 
    /// that were hit by the ray when the user first enters OnCurve.  The user can slide along those paths, or snap to
    /// any point in the scene (both modes update the snap infos).
    /// </remarks>
    public partial interface ISnapProvider
    {
        /// <summary>
        /// Resets the snap provider.
        /// </summary>
        void Reset();

        /// <summary>
        /// Gets the current context with which this snap may be added.
        /// </summary>
        IInteractionContext CurrentContext { get; }

        /// <summary>
        /// Snaps a cursor point to objects in the scene, and reports the points of snapping in a collection.
        /// </summary>
        /// <param name="cursorPoint">Cursor location in space.</param>
        /// <param name="snapInfo">Information on what snapping should occur.</param>
        /// <returns>A collection of snap instances describing where the snapping occurred.</returns>
        IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo);

        /// <summary>
        /// Whether or not On Curve snapping requires the base object to be a curve.
        /// </summary>
        bool NeedsCurve { get; }

        /// <summary>
        /// Returns the category of this set.
        /// </summary>
        SnapCategory Category { get; }
    }
}
