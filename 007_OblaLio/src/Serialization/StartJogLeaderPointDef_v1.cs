/*
 * Deserialization proxy for a StartJogLeaderPointDef that reads no fields: Deserialize does
 * nothing, SetObjectData hands the proxy to an existing object, and GetRealObject builds one on
 * its first call and reuses it afterwards.
 */
using OblaLio.Xml.Serialization;
using OblaLio.Geometry;
using System;
using System.Runtime.Serialization;
using OblaLio.Annotations;

namespace OblaLio.Serialization
{ 
    internal class StartJogLeaderPointDef_v1 : global::OblaLio.Serialization.DeserializationProxy, IDeserializationProxy
    {
        private StartJogLeaderPointDef realObject = null;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {

        }
        public override void SetObjectData(Object obj) { ((StartJogLeaderPointDef)obj).SetObjectData(this); }

        public override object GetRealObject()
        {
            if (realObject == null)
                realObject = new StartJogLeaderPointDef(this);
            return realObject;
        }
    }
}
