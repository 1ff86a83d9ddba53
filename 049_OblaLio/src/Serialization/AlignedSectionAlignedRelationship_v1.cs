/*
 * Stands in for an AlignedSectionAlignedRelationship and has no stored fields. Deserialize reads
 * nothing, GetRealObject builds the relationship from this proxy on the first call and caches it,
 * and SetObjectData passes the proxy to an existing instance.
 */
using OblaLio.Drawing;
using OblaLio.Xml.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
	[Serializable]
	internal class AlignedSectionAlignedRelationship_v1 : DeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private AlignedSectionAlignedRelationship realObject;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
		}

		public void SetObjectData(object obj)
		{
			((AlignedSectionAlignedRelationship)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (this.realObject == null)
			{
				this.realObject = new AlignedSectionAlignedRelationship(this);
			}
			return this.realObject;
		}
	}
}
