/*
 * Proxy that reads a FeatureDef's nominal face and evaluation monikers plus its lock flags. It
 * builds the real FeatureDef from itself on the first request and caches it for later calls.
 */
#nullable enable

namespace OblaLio.Serialization
{
    internal class FeatureDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        internal IMoniker<INominalFace>[] nominalFacesMonikers;
        internal IMoniker<IEvaluation>[] evaluationsMonikers;
        /// <summary>
        /// One overall locked flag sits alongside six implicit flags, one each for X, Y, Z, U, V
        /// and W. Each is read as its own entry, so they may disagree with the overall flag.
        /// </summary>
        internal bool locked;
        internal bool lockedImplicitX;
        internal bool lockedImplicitY;
        internal bool lockedImplicitZ;
        internal bool lockedImplicitU;
        internal bool lockedImplicitV;
        internal bool lockedImplicitW;

        /// <summary>
        /// Declared after the data fields but used only by GetRealObject, as the cache for the
        /// built object.
        /// </summary>
        private OblaLio.FeatureDef? def;

        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            GetValue(info, "nominalFacesMonikers", out nominalFacesMonikers);
            GetValue(info, "evaluationsMonikers", out evaluationsMonikers);
            GetValue(info, "locked", out locked);
            GetValue(info, "lockedImplicitX", out lockedImplicitX);
            GetValue(info, "lockedImplicitY", out lockedImplicitY);
            GetValue(info, "lockedImplicitZ", out lockedImplicitZ);
            GetValue(info, "lockedImplicitU", out lockedImplicitU);
            GetValue(info, "lockedImplicitV", out lockedImplicitV);
            GetValue(info, "lockedImplicitW", out lockedImplicitW);
        }
        public void SetObjectData(object obj)
        {
            ((OblaLio.FeatureDef)obj).SetObjectData(this);
        }
        public object GetRealObject()
        {
            if (def == null)
                def = new OblaLio.FeatureDef(this);
            return def;
        }
    }
}
