/*
 * Stands in for a FormatOverlayDef and stores no fields. Deserialize reads nothing, GetRealObject
 * builds the overlay from this proxy once and caches it, and SetObjectData passes the proxy to an
 * existing overlay.
 */
using OblaLio.Drawing;
using OblaLio.Xml.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
	[Serializable]
	internal class FormatOverlayDef_v1 : DeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private FormatOverlayDef realObject;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
		}

		public void SetObjectData(object obj)
		{
			((FormatOverlayDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (this.realObject == null)
			{
				this.realObject = new FormatOverlayDef(this);
			}
			return this.realObject;
		}
	}
}
