/*
 * Restores a feature control frame symbol's text properties and its two moniker references from a
 * SerializationInfo. GetRealObject turns the proxy into one cached FeatureControlFrameSymbolDef,
 * and SetObjectData lets an existing symbol take the proxy instead. Deserialize fills the fields;
 * the object built from this proxy is handed exactly those fields.
 */
using OblaLio.Annotations;

namespace OblaLio.Serialization
{
    internal class FeatureControlFrameSymbolDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Cache for GetRealObject; null until the first call.
        /// </summary>
        private OblaLio.Annotations.FeatureControlFrameSymbolDef def;
        internal OblaLio.Annotations.TextRunProperties textProperties;
        internal IMoniker<IFeatureControlFrame> featureControlFrameMoniker;
        internal IMoniker<IDimensionPresentation> dimensionPresentationMoniker;

        #region IDeserializationProxy Members

        /// <summary>
        /// Three keyed reads fill textProperties, featureControlFrameMoniker and
        /// dimensionPresentationMoniker.
        /// </summary>
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            Serialization.DeserializationProxy.GetValue<OblaLio.Annotations.TextRunProperties>(info, "textProperties", out this.textProperties);
            Serialization.DeserializationProxy.GetValue<OblaLio.IMoniker<OblaLio.IFeatureControlFrame>>(info, "featureControlFrameMoniker", out this.featureControlFrameMoniker);
            Serialization.DeserializationProxy.GetValue<OblaLio.IMoniker<OblaLio.IDimensionPresentation>>(info, "dimensionPresentationMoniker", out this.dimensionPresentationMoniker);

        }

        public void SetObjectData(object obj)
        {
            ((OblaLio.Annotations.FeatureControlFrameSymbolDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// The object is built once; after that the field is non-null and the cached symbol is
        /// returned.
        /// </summary>
        public object GetRealObject()
        {
            if (def == null)
                def = new OblaLio.Annotations.FeatureControlFrameSymbolDef(this);
            return def;
        }
        #endregion
    }
}
