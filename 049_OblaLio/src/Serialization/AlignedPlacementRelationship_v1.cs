/*
 * Holds the determinant view moniker read for an AlignedPlacementRelationship. Unlike the proxies
 * that build their target, this one can pass its data only into an instance supplied to
 * SetObjectData.
 */
using OblaLio.Drawing;
using OblaLio.Xml.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
	[Serializable]
	internal class AlignedPlacementRelationship_v1 : DeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		internal IMoniker<IDrawingView> determinantViewMoniker;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			DeserializationProxy.GetValue<IMoniker<IDrawingView>>(info, "determinantViewMoniker", out this.determinantViewMoniker);
		}

		public void SetObjectData(object obj)
		{
			((AlignedPlacementRelationship)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			// Always throws, so this proxy never produces a replacement object.
			throw new InvalidOperationException();
		}
	}
}
