/*
 * Definition that yields an ISerializationStub for each context and exposes unknown data as an
 * XmlNode.
 */
using System.Xml;

namespace OblaLio
{
	public interface ISerializationStubDef : IDefinition, System.ICloneable
	{
		ISerializationStub GetEvaluation(IEvalContext context);
		XmlNode UnknownData { get; }
	}
}
