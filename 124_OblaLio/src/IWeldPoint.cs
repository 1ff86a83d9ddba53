/*
 * A transformable weld point with a validity flag, giving its position, its owning IWeldObject,
 * and a direction from GetDirection.
 */
using OblaLio.Geometry;

namespace OblaLio
{
	public interface IWeldPoint : IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, OblaLio.Geometry.ITransformable
	{
		Point3D Position { get; }

		IWeldObject Weld { get; }

		Direction GetDirection();
	}
}
