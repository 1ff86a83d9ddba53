/*
 * Deserialization proxy with no stored fields that passes itself to a LinearDimensionDef through
 * SetObjectData; GetRealObject always throws, so the proxy produces no object itself.
 */
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{ 
    internal class LinearDimensionDef_v1 : global::OblaLio.Serialization.DeserializationProxy, IDeserializationProxy
    {
        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }
        public override void SetObjectData(Object obj) { ((LinearDimensionDef)obj).SetObjectData(this); }

        public override object GetRealObject()
        {
            throw Error.AbstractMemberException(this);
        }
    }
}
