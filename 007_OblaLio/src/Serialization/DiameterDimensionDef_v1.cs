/*
 * Deserialization proxy that reads one nullable flag and turns into a DiameterDimensionDef, either
 * by passing itself to an existing object's SetObjectData or by constructing a new object on the
 * first GetRealObject call and returning that same object on later calls.
 */
using OblaLio.Xml.Serialization;
using OblaLio.Geometry;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{ 
    internal class DiameterDimensionDef_v1 : global::OblaLio.Serialization.DeserializationProxy, IDeserializationProxy
    {
        private DiameterDimensionDef realObject = null;

        [XmlIntroducedIn(OblaLio.BuildVersion.MajorReleaseVersions.R81)]
        internal bool? showThreadDiameterDimensionDesignation;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<bool?>(info, "showThreadDiameterDimensionDesignation", out showThreadDiameterDimensionDesignation);
        }
        public override void SetObjectData(Object obj) { ((DiameterDimensionDef)obj).SetObjectData(this); }

        public override object GetRealObject()
        {
            if (realObject == null)
                realObject = new DiameterDimensionDef(this);
            return realObject;
        }
    }
}
