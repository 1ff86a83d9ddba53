/*
 * Reads the rendering mode and the parent-rendering flag, then at once converts them into a
 * DrawingViewDef_v2. SetObjectData and GetRealObject simply forward to that converted proxy.
 */
using OblaLio;
using OblaLio.Drawing;
using OblaLio.Xml.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
	[Serializable]
	internal class DrawingViewDef_v1 : DeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private DrawingViewDef_v2 newVersion;

		internal ExtensibleEnum<RenderingMode> renderingMode;

		internal bool useParentRenderingMode;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			DeserializationProxy.GetValue<ExtensibleEnum<RenderingMode>>(info, "renderingMode", out this.renderingMode);
			DeserializationProxy.GetValue(info, "useParentRenderingMode", out this.useParentRenderingMode);
			// Both forwarding methods depend on this assignment, so calling either of them before
			// Deserialize would throw a NullReferenceException.
			this.newVersion = new DrawingViewDef_v2(this);
		}

		public void SetObjectData(object obj)
		{
			this.newVersion.SetObjectData(obj);
		}

		public object GetRealObject()
		{
			return this.newVersion.GetRealObject();
		}
	}
}
