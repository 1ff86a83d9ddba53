/*
 * Declares an occurrence form of a serialization stub that adds two further stub references to its
 * inherited evaluation and occurrence members.
 */
namespace OblaLio
{
	public interface ISerializationStubOcc : ISerializationStub, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISerializationStub>, IOccurrence<ISerializationStub>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
	{
		ISerializationStub Original { get; }

		ISerializationStub Master { get; }
	}
}
