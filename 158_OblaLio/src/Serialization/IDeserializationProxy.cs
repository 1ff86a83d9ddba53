/*
 * Declares a proxy that deserializes from SerializationInfo, takes object data, returns the real
 * object and exposes unknown XML data.
 */
using System.Runtime.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
	public interface IDeserializationProxy : IHasXmlUnknownData
	{
		void Deserialize(SerializationInfo info, StreamingContext context);
		void SetObjectData(object obj);
		object GetRealObject();
	}
}
