/*
 * Holds a ScaleElementDef's stored scale option, determinant view moniker, user scale and override
 * scale format, all read in Deserialize. GetRealObject constructs the element from this proxy once
 * and caches it, while SetObjectData passes the proxy to an existing element.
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
	internal class ScaleElementDef_v1 : DeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private ScaleElementDef realObject;

		internal ViewScaleOptions scaleOption;

		/// <summary>
		/// Only a moniker to the view is kept here, not the view object itself.
		/// </summary>
		internal IMoniker<IDrawingView> determinantViewMoniker;

		internal double userScale;

		internal IScaleFormat overrideScaleFormat;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			DeserializationProxy.GetValue<ViewScaleOptions>(info, "scaleOption", out this.scaleOption);
			DeserializationProxy.GetValue<IMoniker<IDrawingView>>(info, "determinantViewMoniker", out this.determinantViewMoniker);
			DeserializationProxy.GetValue(info, "userScale", out this.userScale);
			DeserializationProxy.GetValue<IScaleFormat>(info, "overrideScaleFormat", out this.overrideScaleFormat);
		}

		public void SetObjectData(object obj)
		{
			((ScaleElementDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (this.realObject == null)
			{
				this.realObject = new ScaleElementDef(this);
			}
			return this.realObject;
		}
	}
}
