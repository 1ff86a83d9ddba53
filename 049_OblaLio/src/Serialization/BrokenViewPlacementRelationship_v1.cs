/*
 * Restores a BrokenViewPlacementRelationship from serialized data. Deserialize reads the moniker
 * of its broken-view cut orientation. GetRealObject then constructs the relationship from this
 * proxy, or SetObjectData hands the proxy to one that already exists.
 */
using OblaLio;
using OblaLio.Drawing;
using OblaLio.Xml.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
	[Serializable]
	internal class BrokenViewPlacementRelationship_v1 : DeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private BrokenViewPlacementRelationship realObject;

		internal IMoniker<IBrokenViewCutOrientation> brokenViewCutOrientationMoniker;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			// Only a moniker to the cut orientation is kept here, not the orientation object
			// itself.
			DeserializationProxy.GetValue<IMoniker<IBrokenViewCutOrientation>>(info, "brokenViewCutOrientationMoniker", out this.brokenViewCutOrientationMoniker);
		}

		public void SetObjectData(object obj)
		{
			((BrokenViewPlacementRelationship)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (this.realObject == null)
			{
				this.realObject = new BrokenViewPlacementRelationship(this);
			}
			return this.realObject;
		}
	}
}
