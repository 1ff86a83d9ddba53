/*
 * Holds deserialization proxies for two special results calculation definitions. Deserialize
 * copies named SerializationInfo entries into internal fields, GetRealObject builds and caches the
 * definition from the proxy, and SetObjectData passes the proxy to the definition's own
 * SetObjectData.
 */
using System.Drawing;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    class SpecialResultsDiffCalculationDef_v1: DeserializationProxy, IXmlUnknownDataEventProvider
    {
        private SpecialResultsDiffCalculationDef realObject;
        /// <summary>
        /// The only value the diff proxy reads, under the key auxRefMonikers.
        /// </summary>
        internal IMoniker[] auxRefMonikers;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue<IMoniker[]>(info, "auxRefMonikers", out this.auxRefMonikers);
        }

        public void SetObjectData(object obj)
        {
            ((SpecialResultsDiffCalculationDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.realObject == null)
                this.realObject = new SpecialResultsDiffCalculationDef(this);
            return this.realObject;
        }
    }

    class SpecialResultsCalculationDef_v1: DeserializationProxy, IXmlUnknownDataEventProvider
    {
        private SpecialResultsCalculationDef realObject;
        internal uint dataCalculatorId;
        internal string name;
        internal Point3D location;
        internal IMoniker[] refMonikers;
        internal ExtensibleEnum<CalculationDomainType> domainType;
        /// <summary>
        /// screenPosition and visible are nullable, so a missing position or visibility can be told
        /// apart from an empty point or false; isCollapsed is a plain bool and has no such unset
        /// state.
        /// </summary>
        internal Point? screenPosition;
        internal bool? visible;
        internal bool isCollapsed;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue<uint>(info, "dataCalculatorId", out this.dataCalculatorId);
            DeserializationProxy.GetValue<string>(info, "name", out this.name);
            DeserializationProxy.GetValue<Point3D>(info, "location", out this.location);
            DeserializationProxy.GetValue<ExtensibleEnum<CalculationDomainType>>(info, "domainType", out this.domainType);
            DeserializationProxy.GetValue<IMoniker[]>(info, "refMonikers", out this.refMonikers);
            DeserializationProxy.GetValue<Point?>(info, "screenPosition", out this.screenPosition);            
            // nameof ties these two keys to the field names visible and isCollapsed, unlike the
            // literal keys above, so renaming either field changes its key.
            DeserializationProxy.GetValue<bool?>(info, nameof(this.visible), out this.visible);
            DeserializationProxy.GetValue<bool>(info, nameof(this.isCollapsed), out this.isCollapsed);
        }

        public void SetObjectData(object obj)
        {
            ((SpecialResultsCalculationDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            // Only the first call constructs; later calls return the cached definition.
            if (this.realObject == null)
                this.realObject = new SpecialResultsCalculationDef(this);
            return this.realObject;
        }
    }

}
