/*
 * Deserialization proxy for transform instance definitions that reads no entries, passes itself on
 * through SetObjectData and never builds an object, since GetRealObject always throws.
 */
using OblaLio.Collections;
using OblaLio.Xml.Serialization;
using System.Runtime.Serialization;
using OblaLio.Geometry;

namespace OblaLio.Serialization
{
    class TransformInstanceDef_v1 : DeserializationProxy
    {
        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public override void SetObjectData(object obj)
        {
            ((TransformInstanceDef)obj).SetObjectData(this);
        }

        public override object GetRealObject()
        {
            throw Error.AbstractMemberException(this);
        }
    }
}
