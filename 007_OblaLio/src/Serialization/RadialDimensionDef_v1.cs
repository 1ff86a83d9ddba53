/*
 * Deserialization proxy for a RadialDimensionDef with no stored fields: Deserialize does nothing,
 * SetObjectData passes the proxy to an existing object, and GetRealObject creates one on its first
 * call and returns it afterwards.
 */
using OblaLio.Xml.Serialization;
using OblaLio.Geometry;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{ 
    internal class RadialDimensionDef_v1 : global::OblaLio.Serialization.DeserializationProxy, IDeserializationProxy
    {
        private RadialDimensionDef realObject = null;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {

        }
        public override void SetObjectData(Object obj) { ((RadialDimensionDef)obj).SetObjectData(this); }

        public override object GetRealObject()
        {
            if (realObject == null)
                realObject = new RadialDimensionDef(this);
            return realObject;
        }
    }
}
