/*
 * Reads a saved bolt's head shape, its diameter and head dimensions, and its grade and size text,
 * then converts them to a BoltPropertiesDef. Deserialize fills the fields from six keyed entries.
 * GetRealObject then builds the BoltPropertiesDef from this proxy on its first call and returns
 * the cached instance afterwards, and SetObjectData passes the proxy to a BoltPropertiesDef that
 * already exists.
 */
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
    internal class BoltPropertiesDef_v1 : DeserializationProxy, IDeserializationProxy
    {

        /// <summary>
        /// Null until GetRealObject first runs.
        /// </summary>
        BoltPropertiesDef realObject;
        internal ExtensibleEnum<BoltHeadShape> headShape;
        internal double diameter;
        internal double headDiameter;
        internal double headHeight;
        internal String grade;
        internal String size;

        public BoltPropertiesDef_v1()
        {
        }

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<ExtensibleEnum<BoltHeadShape>>(info, "headShape", out this.headShape);
            GetValue<double>(info, "diameter", out this.diameter);
            GetValue<double>(info, "headDiameter", out this.headDiameter);
            GetValue<double>(info, "headHeight", out this.headHeight);
            GetValue<String>(info, "grade", out this.grade);
            GetValue<String>(info, "size", out this.size);
        }

        public void SetObjectData(object obj)
        {
            ((BoltPropertiesDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (realObject == null)
            {
                realObject = new BoltPropertiesDef(this);
            }
            return realObject;
        }
    }
}
