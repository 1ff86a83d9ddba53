/*
 * Proxy for a DatumTargetCircleDef that reads the circle type, rotation, face moniker, UV
 * parameter position and optional show-points flag. It then builds the real object from itself and
 * caches it.
 */
#nullable enable

namespace OblaLio.Serialization
{
    internal class DatumTargetCircleDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        private OblaLio.DatumTargetCircleDef? realObject;
        internal OblaLio.ExtensibleEnum<OblaLio.DatumTargetCircleType> type;
        internal double rotation;
        internal OblaLio.IMoniker<OblaLio.INominalFace> faceMoniker;
        internal OblaLio.Geometry.ParamUV paramUV;
        /// <summary>
        /// Nullable, so a stored null stays distinct from an explicit false.
        /// </summary>
        internal bool? showPoints;

        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            GetValue(info, "type", out type);
            GetValue(info, "rotation", out rotation);
            GetValue(info, "faceMoniker", out faceMoniker);
            GetValue(info, "paramUV", out paramUV);
            GetValue(info, "showPoints", out showPoints);
        }
        public void SetObjectData(object obj)
        {
            ((OblaLio.DatumTargetCircleDef)obj).SetObjectData(this);
        }
        public object GetRealObject()
        {
            // The instance is built only once, and later calls return the cached realObject.
            if (realObject == null)
                realObject = new OblaLio.DatumTargetCircleDef(this);
            return realObject;
        }
    }
}
