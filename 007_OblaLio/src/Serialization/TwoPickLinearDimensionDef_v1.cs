/*
 * Deserialization proxy for a TwoPickLinearDimensionDef: Deserialize reads two derived geometry
 * references, two boolean flags and an alignment direction. SetObjectData passes the proxy to an
 * existing target, and GetRealObject builds one from it once and caches it.
 */
using OblaLio.Xml.Serialization;
using OblaLio.Geometry;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{ 
    internal class TwoPickLinearDimensionDef_v1 : global::OblaLio.Serialization.DeserializationProxy, IDeserializationProxy
    {
        private TwoPickLinearDimensionDef realObject = null;

        internal IDerivedGeometry itemOne;
        internal IDerivedGeometry itemTwo;
        /// <summary>
        /// bitOne and bitTwo are non-nullable, so each ends up true or false after Deserialize,
        /// with no separate unset state.
        /// </summary>
        internal bool bitOne;
        internal bool bitTwo;
        internal ExtensibleEnum<AlignmentDirection> alignmentDirection;
        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<IDerivedGeometry>(info, "itemOne", out itemOne);
            GetValue<IDerivedGeometry>(info, "itemTwo", out itemTwo);
            GetValue<bool>(info, "bitOne", out bitOne);
            GetValue<bool>(info, "bitTwo", out bitTwo);
            GetValue<ExtensibleEnum<AlignmentDirection>>(info, "alignmentDirection", out alignmentDirection);
        }
        public override void SetObjectData(Object obj) { ((TwoPickLinearDimensionDef)obj).SetObjectData(this); }

        public override object GetRealObject()
        {
            if (realObject == null)
                realObject = new TwoPickLinearDimensionDef(this);
            return realObject;
        }
    }
}
