/*
 * A datum feature whose simulated datum is a sphere, handed back through an out parameter with a
 * bool result.
 */
using OblaLio.Geometry;

namespace OblaLio
{
	public interface ISphericalSurfaceDatumFeature : IDatumFeature, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumFeature>, IHasLayer, IHasVisibility
	{
		ISphericalSurfaceDatumFeatureDef Definition { get; }

		bool TryGetSimulatedDatum(out ISphere sphere);
	}
}
