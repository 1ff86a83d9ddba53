/*
 * Carries a DrawingSheetDef's stored values from Deserialize to the real sheet definition: the
 * scale and its format, view-specific visibility, rendering mode, sheet size and creation version.
 * GetRealObject builds that definition on the first call and keeps returning it, and SetObjectData
 * passes this proxy to an existing one.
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
	internal class DrawingSheetDef_v1 : DeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private DrawingSheetDef realObject;

		internal double scale;

		internal IScaleFormat scaleFormat;

		internal bool viewSpecificVisibilityEnabled;

		/// <summary>
		/// Nullable, so a sheet can be read with no rendering mode at all.
		/// </summary>
		internal ExtensibleEnum<RenderingMode>? renderingMode;

		internal double width;

		internal double height;

		internal int createdInVersion;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			DeserializationProxy.GetValue(info, "scale", out this.scale);
			DeserializationProxy.GetValue<IScaleFormat>(info, "scaleFormat", out this.scaleFormat);
			DeserializationProxy.GetValue(info, "viewSpecificVisibilityEnabled", out this.viewSpecificVisibilityEnabled);
			DeserializationProxy.GetValue<ExtensibleEnum<RenderingMode>?>(info, "renderingMode", out this.renderingMode);
			DeserializationProxy.GetValue(info, "width", out this.width);
			DeserializationProxy.GetValue(info, "height", out this.height);
			DeserializationProxy.GetValue(info, "createdInVersion", out this.createdInVersion);
		}

		public void SetObjectData(object obj)
		{
			((DrawingSheetDef)obj).SetObjectData(this);
		}

		/// <summary>
		/// Caching in realObject keeps every call after the first from building another
		/// DrawingSheetDef.
		/// </summary>
		public object GetRealObject()
		{
			if (this.realObject == null)
			{
				this.realObject = new DrawingSheetDef(this);
			}
			return this.realObject;
		}
	}
}
