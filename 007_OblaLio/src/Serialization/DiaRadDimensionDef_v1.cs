/*
 * Deserialization proxy for a DiaRadDimensionDef: Deserialize reads the single geometry reference
 * itemA, SetObjectData hands this proxy to an existing target, and GetRealObject builds the target
 * from the proxy once.
 */
using OblaLio.Xml.Serialization;
using OblaLio.Geometry;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{ 
    internal class DiaRadDimensionDef_v1 : global::OblaLio.Serialization.DeserializationProxy, IDeserializationProxy
    {
        /// <summary>
        /// Cached result of GetRealObject; it stays null until the first call constructs it.
        /// </summary>
        private DiaRadDimensionDef realObject = null;

        internal IDerivedGeometry itemA;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<IDerivedGeometry>(info, "itemA", out itemA);
        }
        public override void SetObjectData(Object obj) { ((DiaRadDimensionDef)obj).SetObjectData(this); }

        public override object GetRealObject()
        {
            if (realObject == null)
                realObject = new DiaRadDimensionDef(this);
            return realObject;
        }
    }
}
