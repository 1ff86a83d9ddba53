using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    /// <summary>
    /// This represents the handle used to move and edit Broken View Cut lines. 
    /// </summary>
    public interface IBrokenViewCutHandle : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ISelectable, IHasImplicitEvalIndex<int>, IHasImplicitEvalIndex, ISelectionHitComparable, IHighlightable, IDeleteParent
    {
		/// <summary>
		/// Gets or sets the parent IViewRegion
		/// </summary>
		IViewRegion Parent
		{
			// The setter moves the handle to another region.
			get;
			set;
		}

        /// <summary>
        /// Moniker for this handle as seen from the given source context.
        /// </summary>
        IMoniker<IBrokenViewCutHandle> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// Points along the cut curve.
        /// </summary>
        Point3D[] CurvePolyline { get; }

        /// <summary>
        /// Gets/ Sets the Angle based off of the HostCurve's current parameter
        /// </summary>
        double Angle { get; set; }

        /// <summary>
        /// Returns false when there is no attach point.
        /// </summary>
        bool TryGetAttachPoint(out Point3D attachPt);
    }
}
