using OblaLio.Geometry;
namespace OblaLio{
    /// <summary>
    /// A framed evaluation that lies in a plane (a datum plane, a sketch, a cross section).
    /// </summary>
    public interface IPlanarEvaluation : IFramedEvaluation, IHasMoniker<IPlanarEvaluation> {
        new IMoniker<IPlanarEvaluation> Moniker { get; }
        new IMoniker<IPlanarEvaluation> GetTargetMoniker(IEvalContext sourceContext);
        IPlane Plane { get; }
        /// <summary>
        /// True when the plane is frozen and cannot be moved or resized.
        /// </summary>
        bool IsPlaneImmutable { get; }
    }
}
