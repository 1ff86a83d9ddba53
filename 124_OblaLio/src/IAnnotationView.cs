using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Annotation view; as an IComponent it places its content, and it has its own bounds and view
    /// scale.
    /// </summary>
    public interface IAnnotationView : IComponent, IBounded, IHasMoniker<IAnnotationView>, IHasViewScale
    {
        /// <summary>
        /// Stable reference to this view that can be resolved again later.
        /// </summary>
        IMoniker<IAnnotationView> Moniker { get; }

        /// <summary>
        /// Gets the moniker for the object being evaluated
        /// </summary>
        IMoniker<IAnnotationView> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// Trim curve clipping feature (InternalUseOnly)
        /// </summary>
        /// <returns>the trim curves</returns>
        bool HasTrimmedCurveClipping { get; }

        /// <summary>
        /// Clip trimmed curves
        /// </summary>
        /// <param name="trimCurves">the curves</param>
        /// <param name="clippedCurves">the clipped curves</param>
        /// <returns>if any curve was clipped</returns>
        bool TryClipTrimmedCurves (IList<ITrimmedCurve> trimCurves, out IList<ICollection<ITrimmedCurve>> clippedCurves);

        /// <summary>
        /// The orientation transformation.
        /// </summary>
        Matrix OrientationTransformation { get; }

        /// <summary>
        /// Gets the view cross-section plane or sheet plane.
        /// </summary>
        IPlane GetViewCrossSectionPlaneOrSheetPlane();

        /// <summary>
        /// True if a composite aligned cross-section.
        /// </summary>
        bool IsCompositeAlignedCrossSectionView { get; }
    }
}
