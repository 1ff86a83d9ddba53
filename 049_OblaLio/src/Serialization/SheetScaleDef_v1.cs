/*
 * Reads a SheetScaleDef's scale, scale format and scaleNeverSet flag in Deserialize. GetRealObject
 * builds the definition from this proxy once and keeps it in def, so later calls return the same
 * instance. SetObjectData instead hands the proxy to an existing definition.
 */
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Xml.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
	[Serializable]
	internal class SheetScaleDef_v1 : DeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private SheetScaleDef def;

		internal double scale;

		internal IScaleFormat scaleFormat;

		internal bool scaleNeverSet;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			DeserializationProxy.GetValue(info, "scale", out this.scale);
			DeserializationProxy.GetValue<IScaleFormat>(info, "scaleFormat", out this.scaleFormat);
			DeserializationProxy.GetValue(info, "scaleNeverSet", out this.scaleNeverSet);
		}

		public void SetObjectData(object obj)
		{
			((SheetScaleDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (this.def == null)
			{
				this.def = new SheetScaleDef(this);
			}
			return this.def;
		}
	}
}
