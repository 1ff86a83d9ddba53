/*
 * A datum feature whose simulated datum is a plane, returned through an out parameter with a bool
 * result.
 */
using OblaLio.Geometry;

namespace OblaLio
{
	public interface IWidthDatumFeature : IDatumFeature, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumFeature>, IHasLayer, IHasVisibility
	{
		IWidthDatumFeatureDef Definition { get; }

		bool TryGetSimulatedDatum(out IPlane plane);
	}
}
