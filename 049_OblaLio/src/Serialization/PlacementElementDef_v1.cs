/*
 * Reads a PlacementElementDef's placement relationships and user position in Deserialize.
 * GetRealObject creates the element from this proxy the first time and reuses it afterwards, and
 * SetObjectData gives the proxy to an element that already exists.
 */
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
	[Serializable]
	internal class PlacementElementDef_v1 : DeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private PlacementElementDef realObject;

		internal IList<IPlacementViewRelationship> placementRelationships;

		internal Point3D userPosition;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			DeserializationProxy.GetValue<IList<IPlacementViewRelationship>>(info, "placementRelationships", out this.placementRelationships);
			DeserializationProxy.GetValue<Point3D>(info, "userPosition", out this.userPosition);
		}

		/// <summary>
		/// The cast throws InvalidCastException if obj is not a PlacementElementDef.
		/// </summary>
		public void SetObjectData(object obj)
		{
			((PlacementElementDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (this.realObject == null)
			{
				this.realObject = new PlacementElementDef(this);
			}
			return this.realObject;
		}
	}
}
