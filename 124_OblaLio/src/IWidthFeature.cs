/*
 * Declares a width feature's evaluation with its definition; TryGetGeometry reports through its
 * bool result whether it gave out a plane.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public interface IWidthFeature : IFeature, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IFeature>, IHasName, IHasLayer, IHasVisibility
    {
        IWidthFeatureDef Definition { get; }
        bool TryGetGeometry(out IPlane plane);
    }
}
