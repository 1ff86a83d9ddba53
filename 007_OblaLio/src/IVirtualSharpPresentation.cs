/*
 * Declares the displayed form of an IVirtualSharp, referring to it both directly and by moniker,
 * with layer, visibility, color and line weight, line style rendering, solid line chains, computed
 * geometry and optional left and right offsets.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using OblaLio.Geometry;
    using System.Collections.Generic;


    public interface IVirtualSharpPresentation : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IVirtualSharpPresentation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasMasterColor, IHasColor, IHasLineWeight, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IViewRelatedAnnotation, IHasDrawingViewReferences, IAnnotationBase, IBounded, IValidEvaluation
    {
        IMoniker<IVirtualSharpPresentation> GetTargetMoniker(IEvalContext sourceContext);
        /// <summary>
        /// Each Try method must assign its out value on every return, whatever it returns.
        /// </summary>
        bool TryGetPlane(out IPlane plane);
        bool TryGetStartExtensionLine(out Point3D[] startExtLine);
        bool TryGetEndExtensionLine(out Point3D[] endExtLine);

        // Properties
        IMoniker<IVirtualSharpPresentation> Moniker { get; }
        IVirtualSharpPresentationDef Definition { get; }
        IVirtualSharp VirtualSharp { get; }
        IMoniker<IVirtualSharp> VirtualSharpMoniker { get; }
        ILineStyleRenderItem LineStyleRendering { get; }
        IList<Point3D[]> SolidLineChains { get; }
        IVirtualSharpGeometry Geometry { get; }
        bool HasExtensionLines { get; }
        /// <summary>
        /// Nullable and settable, matching the offsets on IVirtualSharpPresentationDef.
        /// </summary>
        double? LeftOffset { get; set; }
        double? RightOffset { get; set; }
    }
}
