/*
 * Proxy that carries the stored state of a DatumReferenceFrameDef. That state covers moniker
 * arrays for the primary, secondary and tertiary datum features, display settings, the designated
 * degrees of freedom for each tier, and flags limiting what each tier contributes. Deserialize
 * copies each entry into the field of the same name. GetRealObject creates the real object once,
 * and that object receives the proxy both in its constructor and through SetObjectData. The three
 * tiers are kept in parallel fields with matching names.
 */
#nullable enable

namespace OblaLio.Serialization
{
    internal class DatumReferenceFrameDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        private OblaLio.DatumReferenceFrameDef? def;
        /// <summary>
        /// There is one moniker array per tier, and each is read under its own key, so an entry
        /// stored for one tier never fills another.
        /// </summary>
        internal IMoniker<IDatumFeature>[] primaryDatumFeaturesMonikers;
        internal IMoniker<IDatumFeature>[] secondaryDatumFeaturesMonikers;
        internal IMoniker<IDatumFeature>[] tertiaryDatumFeaturesMonikers;
        /// <summary>
        /// Nullable, so a null color is kept distinct from every actual color value.
        /// </summary>
        internal System.Drawing.Color? color;
        internal string fontName;
        internal double axisLength;
        /// <summary>
        /// There are axis swap flags for X and Z only; no Y flag is stored.
        /// </summary>
        internal bool swapX;
        internal bool swapZ;
        /// <summary>
        /// Each degrees-of-freedom array has a companion WasSet flag read as a separate entry. The
        /// flag's value therefore comes from its own stored entry, not from the array's length or
        /// null state.
        /// </summary>
        internal OblaLio.DegreeOfFreedom[] designatedDegreesOfFreedomConstrainedByPrimary;
        internal bool designatedDegreesOfFreedomConstrainedByPrimaryWasSet;
        internal OblaLio.DegreeOfFreedom[] designatedDegreesOfFreedomConstrainedBySecondary;
        internal bool designatedDegreesOfFreedomConstrainedBySecondaryWasSet;
        internal OblaLio.DegreeOfFreedom[] designatedDegreesOfFreedomConstrainedByTertiary;
        internal bool designatedDegreesOfFreedomConstrainedByTertiaryWasSet;
        /// <summary>
        /// Orientation-only flags, one stored entry per tier. Nothing here checks them against the
        /// plane, line or point flags below, so any combination read back is kept as is.
        /// </summary>
        internal bool primaryForOrientationConstraintOnly;
        internal bool secondaryForOrientationConstraintOnly;
        internal bool tertiaryForOrientationConstraintOnly;
        /// <summary>
        /// Nine flags cover three shapes across three tiers. Each is read independently, so several
        /// may be true for the same tier.
        /// </summary>
        internal bool onlyPlaneIsNeededFromPrimary;
        internal bool onlyPlaneIsNeededFromSecondary;
        internal bool onlyPlaneIsNeededFromTertiary;
        internal bool onlyStraightLineIsNeededFromPrimary;
        internal bool onlyStraightLineIsNeededFromSecondary;
        internal bool onlyStraightLineIsNeededFromTertiary;
        internal bool onlyPointIsNeededFromPrimary;
        internal bool onlyPointIsNeededFromSecondary;
        internal bool onlyPointIsNeededFromTertiary;

        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Stored data is matched by these key strings, so each key must stay as written even
            // if its field is renamed.
            GetValue(info, "primaryDatumFeaturesMonikers", out primaryDatumFeaturesMonikers);
            GetValue(info, "secondaryDatumFeaturesMonikers", out secondaryDatumFeaturesMonikers);
            GetValue(info, "tertiaryDatumFeaturesMonikers", out tertiaryDatumFeaturesMonikers);
            GetValue(info, "color", out color);
            GetValue(info, "fontName", out fontName);
            GetValue(info, "axisLength", out axisLength);
            GetValue(info, "swapX", out swapX);
            GetValue(info, "swapZ", out swapZ);
            // Each array is read just before its WasSet flag, but they are separate lookups and
            // neither depends on the other.
            GetValue(info, "designatedDegreesOfFreedomConstrainedByPrimary", out designatedDegreesOfFreedomConstrainedByPrimary);
            GetValue(info, "designatedDegreesOfFreedomConstrainedByPrimaryWasSet", out designatedDegreesOfFreedomConstrainedByPrimaryWasSet);
            GetValue(info, "designatedDegreesOfFreedomConstrainedBySecondary", out designatedDegreesOfFreedomConstrainedBySecondary);
            GetValue(info, "designatedDegreesOfFreedomConstrainedBySecondaryWasSet", out designatedDegreesOfFreedomConstrainedBySecondaryWasSet);
            GetValue(info, "designatedDegreesOfFreedomConstrainedByTertiary", out designatedDegreesOfFreedomConstrainedByTertiary);
            GetValue(info, "designatedDegreesOfFreedomConstrainedByTertiaryWasSet", out designatedDegreesOfFreedomConstrainedByTertiaryWasSet);
            GetValue(info, "primaryForOrientationConstraintOnly", out primaryForOrientationConstraintOnly);
            GetValue(info, "secondaryForOrientationConstraintOnly", out secondaryForOrientationConstraintOnly);
            GetValue(info, "tertiaryForOrientationConstraintOnly", out tertiaryForOrientationConstraintOnly);
            GetValue(info, "onlyPlaneIsNeededFromPrimary", out onlyPlaneIsNeededFromPrimary);
            GetValue(info, "onlyPlaneIsNeededFromSecondary", out onlyPlaneIsNeededFromSecondary);
            GetValue(info, "onlyPlaneIsNeededFromTertiary", out onlyPlaneIsNeededFromTertiary);
            GetValue(info, "onlyStraightLineIsNeededFromPrimary", out onlyStraightLineIsNeededFromPrimary);
            GetValue(info, "onlyStraightLineIsNeededFromSecondary", out onlyStraightLineIsNeededFromSecondary);
            GetValue(info, "onlyStraightLineIsNeededFromTertiary", out onlyStraightLineIsNeededFromTertiary);
            GetValue(info, "onlyPointIsNeededFromPrimary", out onlyPointIsNeededFromPrimary);
            GetValue(info, "onlyPointIsNeededFromSecondary", out onlyPointIsNeededFromSecondary);
            GetValue(info, "onlyPointIsNeededFromTertiary", out onlyPointIsNeededFromTertiary);
        }
        public void SetObjectData(object obj)
        {
            ((OblaLio.DatumReferenceFrameDef)obj).SetObjectData(this);
        }
        public object GetRealObject()
        {
            if (def == null)
                def = new OblaLio.DatumReferenceFrameDef(this);
            return def;
        }
    }
}
