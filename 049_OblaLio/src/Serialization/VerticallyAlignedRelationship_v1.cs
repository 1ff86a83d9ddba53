/*
 * Stands in for a VerticallyAlignedRelationship and reads no entries. GetRealObject builds and
 * caches the relationship from this proxy, and SetObjectData passes the proxy to an existing
 * relationship instead.
 */
using OblaLio.Drawing;
using OblaLio.Xml.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
	[Serializable]
	internal class VerticallyAlignedRelationship_v1 : DeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private VerticallyAlignedRelationship realObject;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
		}

		public void SetObjectData(object obj)
		{
			((VerticallyAlignedRelationship)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (this.realObject == null)
			{
				this.realObject = new VerticallyAlignedRelationship(this);
			}
			return this.realObject;
		}
	}
}
