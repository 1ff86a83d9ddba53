/*
 * Occurrence that carries a root and an immediate ITransformInstance and a Matrix named
 * TransformFromMaster.
 */
using OblaLio.Geometry;

namespace OblaLio
{
	public interface ITransformOcc : IOccurrence, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IOccurrence>
	{
		ITransformInstance RootInstance { get; }

		ITransformInstance ImmediateInstance { get; }

		Matrix TransformFromMaster { get; }
	}
}
