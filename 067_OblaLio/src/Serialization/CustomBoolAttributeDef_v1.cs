using System.Runtime.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
	/// <summary>
	/// The load proxy of a bool attribute's value; the name is read by CustomAttributeDef_v1.
	/// </summary>
	class CustomBoolAttributeDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData
	{
		internal bool value;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "value", out value);
		}

		public void SetObjectData(object obj)
		{
			((CustomBoolAttributeDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			// A null return means this proxy does not stand in for a different object.
			return null;
		}
	}
}
