using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// The answers for a lightweight custom object whose type no loaded add-in declares: its
    /// transform counts as adjusted to the window, it gives no frame, path, point or reference,
    /// and a transform does nothing. The program's add-in forwarder derives from it.
    /// </summary>
    public class ImplicitCustomObjectForwarder : IImplicitCustomObjectForwarder
    {
        public virtual bool AdjustTransformToWindow(IImplicitCustomObject custom)
        {
            return true;
        }

        public virtual bool TryGetTransformFrame(IImplicitCustomObject custom, out IFrame frame, out Transformations transformations)
        {
            return TryGetHelper.Failed(out frame, out transformations);
        }

        public virtual void BeginTransform(IImplicitCustomObject custom)
        {
        }

        public virtual void Transform(IImplicitCustomObject custom, Matrix trans, bool final)
        {
        }

        public virtual bool TryGetTransformPath(IImplicitCustomObject custom, out ITrimmedCurve trimmedCurve)
        {
            return TryGetHelper.Failed(out trimmedCurve);
        }

        public virtual bool TryGetTransformTargetPoint(IImplicitCustomObject custom, out Point3D point)
        {
            return TryGetHelper.Failed(out point);
        }

        public virtual bool TryGetMeasurementReference(IImplicitCustomObject custom, out ITrimmedCurve trimmedCurve)
        {
            return TryGetHelper.Failed(out trimmedCurve);
        }
    }
}
