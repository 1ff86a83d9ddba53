/*
 * Declares a cross-section annotation with layer, visibility, locking, color, line weight and
 * detail settings, whose geometry consists of a boundary of point arrays, left and right arrows,
 * left and right planes and an arrow size.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using OblaLio.Geometry;

    public interface IPublishedCrossSectionBase : OblaLio.Annotations.IAnnotation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<OblaLio.Annotations.IAnnotation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, IAnnotationBase, IBounded
    {
        // Properties
        Point3D[][] BoundaryPolyline { get; }
        Point3D[] LeftArrow { get; }
        Point3D[] RightArrow { get; }
        IPlane LeftPlane { get; }
        IPlane RightPlane { get; }
        double ArrowSize { get; }
    }
}
