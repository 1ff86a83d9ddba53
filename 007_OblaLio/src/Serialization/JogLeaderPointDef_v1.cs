/*
 * Deserialization proxy that reads a distance and an offset direction and passes them to a
 * JogLeaderPointDef through SetObjectData; GetRealObject always throws, so the proxy never
 * produces a target itself.
 */
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{ 
    internal class JogLeaderPointDef_v1 : global::OblaLio.Serialization.DeserializationProxy, IDeserializationProxy
    {
        internal double distance;
        internal Geometry.Direction offsetDirection;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "distance", out distance);
            GetValue(info, "offsetDirection", out offsetDirection);
        }
        public override void SetObjectData(Object obj) { ((Annotations.JogLeaderPointDef)obj).SetObjectData(this); }

        public override object GetRealObject()
        {
            throw Error.AbstractMemberException(this);
        }
    }
}
