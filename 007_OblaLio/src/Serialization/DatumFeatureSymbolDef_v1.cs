/*
 * Carries a saved datum feature symbol's moniker references, label and triangle flag from a
 * SerializationInfo to a DatumFeatureSymbolDef. Deserialize fills the four internal fields by key.
 * GetRealObject creates the symbol from this proxy on its first call and caches it. SetObjectData
 * gives the proxy to an existing symbol instead.
 */
using OblaLio.Annotations;

namespace OblaLio.Serialization
{
    internal class DatumFeatureSymbolDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Created by the first GetRealObject call and returned by every call after it, so all
        /// callers share one instance.
        /// </summary>
        private OblaLio.Annotations.DatumFeatureSymbolDef def;
        internal IMoniker<IDatumFeature> datumFeatureMoniker;
        internal IMoniker<IDimensionPresentation> dimensionPresentationMoniker;
        internal IText label;
        internal bool filledTriangle;

        #region IDeserializationProxy Members

        /// <summary>
        /// Reads the two monikers, the label and the flag. The order of the reads does not matter
        /// because each value is looked up by its key.
        /// </summary>
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            Serialization.DeserializationProxy.GetValue<OblaLio.IMoniker<OblaLio.IDatumFeature>>(info, "datumFeatureMoniker", out this.datumFeatureMoniker);
            Serialization.DeserializationProxy.GetValue<OblaLio.IMoniker<OblaLio.IDimensionPresentation>>(info, "dimensionPresentationMoniker", out this.dimensionPresentationMoniker);
            Serialization.DeserializationProxy.GetValue<OblaLio.Annotations.IText>(info, "label", out this.label);
            Serialization.DeserializationProxy.GetValue(info, "filledTriangle", out this.filledTriangle);

        }

        /// <summary>
        /// Fails with InvalidCastException if obj is of another type.
        /// </summary>
        public void SetObjectData(object obj)
        {
            ((OblaLio.Annotations.DatumFeatureSymbolDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (def == null)
                def = new OblaLio.Annotations.DatumFeatureSymbolDef(this);
            return def;
        }
        #endregion
    }
}
