/*
 * Carries the stored state of an AbsoluteMatrixViewRelationship through deserialization:
 * Deserialize fills the trans matrix, and the proxy then either becomes a new relationship via
 * GetRealObject or feeds an existing one via SetObjectData.
 */
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
	[Serializable]
	internal class AbsoluteMatrixViewRelationship_v1 : DeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private AbsoluteMatrixViewRelationship realObject;

		internal Matrix trans;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			DeserializationProxy.GetValue<Matrix>(info, "trans", out this.trans);
		}

		public void SetObjectData(object obj)
		{
			((AbsoluteMatrixViewRelationship)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			// The relationship is built once and cached, so later calls return the same instance.
			if (this.realObject == null)
			{
				this.realObject = new AbsoluteMatrixViewRelationship(this);
			}
			return this.realObject;
		}
	}
}
