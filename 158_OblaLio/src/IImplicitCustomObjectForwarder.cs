using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// What the program asks about lightweight custom objects, answered by the add-in that
    /// declares their type.
    /// </summary>
    public interface IImplicitCustomObjectForwarder
    {
        bool AdjustTransformToWindow(IImplicitCustomObject custom);
        bool TryGetTransformFrame(IImplicitCustomObject custom, out IFrame frame, out Transformations transformations);
        void BeginTransform(IImplicitCustomObject custom);
        void Transform(IImplicitCustomObject custom, Matrix trans, bool final);
        bool TryGetTransformPath(IImplicitCustomObject custom, out ITrimmedCurve trimmedCurve);
        bool TryGetTransformTargetPoint(IImplicitCustomObject custom, out Point3D point);
        bool TryGetMeasurementReference(IImplicitCustomObject custom, out ITrimmedCurve trimmedCurve);
    }
}
