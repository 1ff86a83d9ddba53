/*
 * Reads a DrawingDef's width, height, scale, sheet ordering list and format flag in Deserialize.
 * GetRealObject then constructs the DrawingDef from this proxy once and reuses it, while
 * SetObjectData hands the proxy to a DrawingDef that already exists.
 */
using OblaLio.Drawing;
using OblaLio.Xml.Serialization;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
	[Serializable]
	internal class DrawingDef_v1 : DeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private DrawingDef realObject;

		internal double width;

		internal double height;

		internal double scale;

		/// <summary>
		/// A list of drawing-sheet monikers, declared private unlike the other fields read here.
		/// </summary>
		private List<IMoniker<IDrawingSheet>> sheetOrderTable;

		internal bool isFormat;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			DeserializationProxy.GetValue(info, "width", out this.width);
			DeserializationProxy.GetValue(info, "height", out this.height);
			DeserializationProxy.GetValue(info, "scale", out this.scale);
			DeserializationProxy.GetValue<List<IMoniker<IDrawingSheet>>>(info, "sheetOrderTable", out this.sheetOrderTable);
			DeserializationProxy.GetValue(info, "isFormat", out this.isFormat);
		}

		/// <summary>
		/// The cast throws InvalidCastException when obj is not a DrawingDef.
		/// </summary>
		public void SetObjectData(object obj)
		{
			((DrawingDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (this.realObject == null)
			{
				this.realObject = new DrawingDef(this);
			}
			return this.realObject;
		}
	}
}
