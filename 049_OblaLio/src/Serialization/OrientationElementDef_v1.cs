/*
 * Collects an OrientationElementDef's transformation matrix, list of orientation relationships and
 * standard-component moniker in Deserialize. GetRealObject then builds the element from this proxy
 * once and returns that same instance afterwards, while SetObjectData passes the proxy to an
 * existing element.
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
	internal class OrientationElementDef_v1 : DeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		private OrientationElementDef realObject;

		internal Matrix trans;

		/// <summary>
		/// The field is typed as IList, so whatever list type GetValue yields for the stored entry
		/// can be assigned here.
		/// </summary>
		internal IList<IOrientationViewRelationship> orientationRelationships;

		internal IMoniker<IStandardComponent> standardComponent;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			DeserializationProxy.GetValue<Matrix>(info, "trans", out this.trans);
			DeserializationProxy.GetValue<IList<IOrientationViewRelationship>>(info, "orientationRelationships", out this.orientationRelationships);
			DeserializationProxy.GetValue<IMoniker<IStandardComponent>>(info, "standardComponent", out this.standardComponent);
		}

		public void SetObjectData(object obj)
		{
			((OrientationElementDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (this.realObject == null)
			{
				this.realObject = new OrientationElementDef(this);
			}
			return this.realObject;
		}
	}
}
