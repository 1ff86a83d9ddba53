using System.Collections.Generic;

using OblaLio.Geometry;

namespace OblaLio.UserInterface.Snap
{
    /// <summary>
    /// Base class for snap providers. Provides common functionality necessary for
    /// computing the closest point along a trim curve in an evaluated context, as well as
    /// interface methods allowing visualization of the main snap and "ghost" snap points.
    /// </summary>
    /// <remarks>
    /// For the most part, this doesn't break any abstraction layers - the majority of it
    /// could be considered the core of what a snap provider does, but it seemed cumbersome
    /// for each implementer to re-implement these common pieces in the exact same way.
    /// </remarks>
    public abstract class SnapProvider : ISnapProvider
    {
        /// <summary>
        /// Cached instances from the last snap.
        /// </summary>
        protected IDictionary<object,SnapInstance> instances = new Dictionary<object, SnapInstance>();
                                                               
        /// <summary>
        /// Fixed at construction; Reset clears only the cached instances, not the context.
        /// </summary>
        private readonly IInteractionContext currentContext;

        /// <summary>
        /// Initializes a snap provider.
        /// </summary>
        protected SnapProvider(IInteractionContext currentContext)
        {
            this.currentContext = currentContext;
        }

        /// <summary>
        /// Resets the snap provider.
        /// </summary>
        public virtual void Reset()
        {
            // Drops all cached instances so the next snap starts empty.
            instances.Clear();
        }

        /// <summary>
        /// Gets the current context with which this snap may be added.
        /// </summary>
        public IInteractionContext CurrentContext
        {
            get { return this.currentContext; }
        }

        /// <summary>
        /// Snaps a cursor point to objects in the scene, and reports the points of snapping in a collection.
        /// </summary>
        /// <param name="cursorPoint">Cursor location in space.</param>
        /// <param name="snapInfo">Information on what snapping should occur.</param>
        /// <returns>A collection of snap instances describing where the snapping occurred.</returns>
        public abstract IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo);

        /// <summary>
        /// Whether or not On Curve snapping requires the base object to be a curve.
        /// </summary>
        public abstract bool NeedsCurve { get; }

        /// <summary>
        /// Returns the category of this set.
        /// </summary>
        public abstract SnapCategory Category { get; }

        /// <summary>
        /// Returns whether the given snap info item is a curve.
        /// </summary>
        /// <param name="snapInfo">Snap info item.</param>
        /// <returns>True if this item is a curve, false if a geometry, etc.</returns>
        protected static bool IsCurve(SnapInfo snapInfo)
        {
            // A null curve and a point curve both count as not a curve, so only real curves pass.
            if (snapInfo.TrimmedCurve == null)
                return false;
            if (((IHasGeometry)snapInfo.TrimmedCurve).IsGeometry<IPointCurve>())
                return false;
            return true;
        }
    }
}
