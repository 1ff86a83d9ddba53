/*
 * Gathers a geometric tolerance presentation's frames, composite flag, optional projected
 * tolerance zone and optional between pair from a SerializationInfo. Deserialize fills these by
 * key. GetRealObject then makes one GeometricTolerancePresentationDef from the proxy and caches
 * it, or SetObjectData passes the proxy to an existing presentation.
 */
using OblaLio.Annotations;
using OblaLio.Collections;

namespace OblaLio.Serialization
{
    internal class GeometricTolerancePresentationDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        #region Fields
        private GeometricTolerancePresentationDef realObject;
        /// <summary>
        /// The array is kept as read, so its length and element order come straight from the saved
        /// data.
        /// </summary>
        internal FeatureControlFrame[] featureControlFrame_Values;
        internal bool compositeFrame;
        /// <summary>
        /// Nullable, so a presentation can carry no projected zone; the same holds for between on
        /// the next line.
        /// </summary>
        internal ProjectedToleranceZone? projectedToleranceZone;
        internal OblaLio.Collections.Pair<string, string>? between;
        #endregion Fields

        #region IDeserializationProxy Members

        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            DeserializationProxy.GetValue<FeatureControlFrame[]>(info, "featureControlFrame_Values", out this.featureControlFrame_Values);
            DeserializationProxy.GetValue<bool>(info, "compositeFrame", out this.compositeFrame);
            // The explicit nullable type arguments are needed here, since they must match the
            // field types for the out parameter.
            DeserializationProxy.GetValue<ProjectedToleranceZone?>(info, "projectedToleranceZone", out this.projectedToleranceZone);
            DeserializationProxy.GetValue<OblaLio.Collections.Pair<string, string>?>(info, "between", out this.between);
        }

        public void SetObjectData(object obj)
        {
            ((GeometricTolerancePresentationDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (realObject == null)
                realObject = new GeometricTolerancePresentationDef(this);
            return realObject;
        }
        #endregion
    }
}
