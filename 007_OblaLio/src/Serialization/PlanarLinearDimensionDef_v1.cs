/*
 * Deserialization proxy with no stored fields that hands itself to a PlanarLinearDimensionDef
 * through SetObjectData; GetRealObject always throws, so the proxy never yields an object itself.
 */
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{ 
    internal class PlanarLinearDimensionDef_v1 : global::OblaLio.Serialization.DeserializationProxy, IDeserializationProxy
    {
        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }
        public override void SetObjectData(Object obj) { ((PlanarLinearDimensionDef)obj).SetObjectData(this); }

        public override object GetRealObject()
        {
            throw Error.AbstractMemberException(this);
        }
    }
}
