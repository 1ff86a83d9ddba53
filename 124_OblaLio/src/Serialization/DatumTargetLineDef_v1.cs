/*
 * Proxy for a DatumTargetLineDef. Deserialize reads the rotation, face moniker, UV position, the
 * line's start and end parameters and the show-points flag, and GetRealObject builds the real
 * object once from this proxy.
 */
#nullable enable

namespace OblaLio.Serialization
{
    internal class DatumTargetLineDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        private OblaLio.DatumTargetLineDef? realObject;
        internal double rotation;
        internal OblaLio.IMoniker<OblaLio.INominalFace> faceMoniker;
        internal OblaLio.Geometry.ParamUV paramUV;
        /// <summary>
        /// Nothing here checks that startParam and endParam are ordered; both are kept exactly as
        /// stored.
        /// </summary>
        internal double startParam;
        internal double endParam;
        internal bool? showPoints;

        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            GetValue(info, "rotation", out rotation);
            GetValue(info, "faceMoniker", out faceMoniker);
            GetValue(info, "paramUV", out paramUV);
            // endParam is read before startParam, but each uses its own key, so the reversed order
            // does not swap the values.
            GetValue(info, "endParam", out endParam);
            GetValue(info, "startParam", out startParam);
            GetValue(info, "showPoints", out showPoints);
        }
        public void SetObjectData(object obj)
        {
            ((OblaLio.DatumTargetLineDef)obj).SetObjectData(this);
        }
        public object GetRealObject()
        {
            // Built once and cached, so repeated calls return the same realObject.
            if (realObject == null)
                realObject = new OblaLio.DatumTargetLineDef(this);
            return realObject;
        }
    }
}
