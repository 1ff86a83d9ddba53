/*
 * A named feature whose geometry is a sphere, returned by TryGetGeometry through an out parameter
 * with a bool result.
 */
using OblaLio.Geometry;

namespace OblaLio
{
	public interface ISphericalSurfaceFeature : IFeature, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IFeature>, IHasName, IHasLayer, IHasVisibility
	{
		ISphericalSurfaceFeatureDef Definition { get; }

		bool TryGetGeometry(out ISphere sphere);
	}
}
