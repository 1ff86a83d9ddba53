/*
 * Proxy that reads a FeatureControlFrameDef's stored state. This covers monikers for the
 * referenced faces, the pattern, the feature and its alternates, plus the geometric characteristic
 * symbol, tolerance value and datum system. It also reads the all-around and all-over flags, the
 * from and to extremities, the tolerance zone frameworks, the standard, the
 * simultaneous-requirements flag and the layer. Deserialize copies each keyed entry into its
 * field, and GetRealObject builds the real object from this proxy once and caches it.
 */
#nullable enable

namespace OblaLio.Serialization
{
    internal class FeatureControlFrameDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        private OblaLio.FeatureControlFrameDef? def;
        internal IMoniker<INominalFace>[] nominalFacesReferenceMonikers;
        internal IMoniker<IPattern> patternReferenceMoniker;
        internal IMoniker<IFeature> featureMoniker;
        /// <summary>
        /// Fields ending in _Values hold arrays read under keys that keep the same suffix, so each
        /// key and field name stay identical.
        /// </summary>
        internal IMoniker<IFeature>[] altFeatureMonikers_Values;
        internal ExtensibleEnum<GeometricCharacteristicSymbol> geometricCharacteristicSymbol;
        internal IToleranceValue toleranceValue;
        internal IDatumSystem datumSystem;
        /// <summary>
        /// allAround and allOver are separate entries, and nothing here stops both from being true.
        /// </summary>
        internal bool allAround;
        internal bool allOver;
        internal IDesignatedExtremity from;
        internal IDesignatedExtremity to;
        internal IFeatureRelatingToleranceZoneFramework[] featureRelatingToleranceZoneFrameworks_Values;
        internal ExtensibleEnum<GDTStandard> standard;
        internal bool specialSimultaneousRequirements;
        internal ObjectId layerId;

        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Each key string matches its field name. Stored data is found by these strings, so
            // they must stay unchanged even if a field is renamed.
            GetValue(info, "nominalFacesReferenceMonikers", out nominalFacesReferenceMonikers);
            GetValue(info, "patternReferenceMoniker", out patternReferenceMoniker);
            GetValue(info, "featureMoniker", out featureMoniker);
            GetValue(info, "altFeatureMonikers_Values", out altFeatureMonikers_Values);
            GetValue(info, "geometricCharacteristicSymbol", out geometricCharacteristicSymbol);
            GetValue(info, "toleranceValue", out toleranceValue);
            GetValue(info, "datumSystem", out datumSystem);
            GetValue(info, "allAround", out allAround);
            GetValue(info, "allOver", out allOver);
            GetValue(info, "from", out from);
            GetValue(info, "to", out to);
            GetValue(info, "featureRelatingToleranceZoneFrameworks_Values", out featureRelatingToleranceZoneFrameworks_Values);
            GetValue(info, "standard", out standard);
            GetValue(info, "specialSimultaneousRequirements", out specialSimultaneousRequirements);
            GetValue(info, "layerId", out layerId);
        }
        public void SetObjectData(object obj)
        {
            ((OblaLio.FeatureControlFrameDef)obj).SetObjectData(this);
        }
        public object GetRealObject()
        {
            // Caching in def makes every call after the first return the same
            // FeatureControlFrameDef.
            if (def == null)
                def = new OblaLio.FeatureControlFrameDef(this);
            return def;
        }
    }
}
