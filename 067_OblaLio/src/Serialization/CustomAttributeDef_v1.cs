/*
 * Deserialization proxy that reads the "name" value into a field, then hands its state to a
 * CustomAttributeDef through that object's SetObjectData.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
	class CustomAttributeDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData
	{
		internal String name;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "name", out name);
		}

		public void SetObjectData(object obj)
		{
			((CustomAttributeDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			return null;
		}
	}
}
