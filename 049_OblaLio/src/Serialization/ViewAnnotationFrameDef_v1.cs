/*
 * Reads the drawing-view moniker of a ViewAnnotationFrameDef. GetRealObject then builds the
 * ViewAnnotationFrameDef once and caches it, or SetObjectData passes this proxy to an existing
 * one.
 */
using OblaLio.Drawing;
using OblaLio.Xml.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
	[Serializable]
	internal class ViewAnnotationFrameDef_v1 : DeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private ViewAnnotationFrameDef realObject;

		internal IMoniker<IDrawingView> viewMoniker;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			DeserializationProxy.GetValue<IMoniker<IDrawingView>>(info, "viewMoniker", out this.viewMoniker);
		}

		public void SetObjectData(object obj)
		{
			((ViewAnnotationFrameDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (this.realObject == null)
			{
				this.realObject = new ViewAnnotationFrameDef(this);
			}
			return this.realObject;
		}
	}
}
