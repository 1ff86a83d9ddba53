using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Geometry of an angular dimension: the angle between two directions about a center point.
    /// </summary>
    public interface IAngularDimensionGeometry : IDimensionGeometryData, IHasExtensionGeometry
    {
        double Angle { get; }
        Point3D CenterPoint { get; }
        Direction StartDirection { get; }
        Direction EndDirection { get; }
        ILine Axis { get; }
        new IAngularDimensionDisplay CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? preferredIndex);
        new IAngularDimensionGeometry CreateTransformedCopy(Matrix trans);
        new IAngularDimensionGeometry CreateTrimmedDimensionGeometry(IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference);
    }
}
