/*
 * Typed evaluation for a serialization stub: its moniker and definition members return
 * ISerializationStub and ISerializationStubDef types.
 */
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	public interface ISerializationStub : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISerializationStub>
	{
		IMoniker<ISerializationStub> Moniker { get; }
		IMoniker<ISerializationStub> GetTargetMoniker(IEvalContext sourceContext);

		new ISerializationStubDef Definition { get; }
	}
}
