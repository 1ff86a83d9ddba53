/*
 * Deserialization proxy for a redline component definition that reads no entries, forwards itself
 * to the definition's SetObjectData and builds the definition once, returning the cached instance
 * later.
 */
using System.Runtime.Serialization;

using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    class RedlineComponentDef_v1 : DeserializationProxy
    {
        OblaLio.RedlineComponentDef realObject;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public override void SetObjectData(object obj)
        {
            ((RedlineComponentDef)obj).SetObjectData(this);
        }

        public override object GetRealObject()
        {
            if (this.realObject == null)
                this.realObject = new OblaLio.RedlineComponentDef(this);
            return this.realObject;
        }
    }
}
