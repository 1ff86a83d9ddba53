/*
 * Reads the array of origin view relationships for an OriginElementDef. It then either builds and
 * caches the element from this proxy in GetRealObject or passes the proxy to an existing element
 * in SetObjectData.
 */
using OblaLio.Drawing;
using OblaLio.Xml.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
	[Serializable]
	internal class OriginElementDef_v1 : DeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private OriginElementDef realObject;

		internal IOriginViewRelationship[] relationships;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			DeserializationProxy.GetValue<IOriginViewRelationship[]>(info, "relationships", out this.relationships);
		}

		public void SetObjectData(object obj)
		{
			((OriginElementDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (this.realObject == null)
			{
				this.realObject = new OriginElementDef(this);
			}
			return this.realObject;
		}
	}
}
