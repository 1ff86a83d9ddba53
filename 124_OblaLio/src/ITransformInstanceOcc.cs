/*
 * Occurrence of a transform instance that is also an instance occurrence and a transform
 * occurrence, with Original and Master narrowed to ITransformInstance.
 */
namespace OblaLio
{
	public interface ITransformInstanceOcc : ITransformInstance, IInstance, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IInstance>, IHasMoniker<ITransformInstance>, IOccurrence<ITransformInstance>, IOccurrence, IHasMoniker<IOccurrence>, IInstanceOcc, IOccurrence<IInstance>, ITransformOcc
	{
		new ITransformInstance Original { get; }

		new ITransformInstance Master { get; }
	}
}
