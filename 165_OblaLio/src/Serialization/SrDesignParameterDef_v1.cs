/*
 * Proxy for SrDesignParameterDef. Deserialize reads a reference moniker, start and end values, a
 * step count, an optional value type and value id, and an array of int-to-double pairs.
 * GetRealObject then builds and caches one SrDesignParameterDef from the proxy, and SetObjectData
 * hands the proxy to that definition's SetObjectData.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    class SrDesignParameterDef_v1: DeserializationProxy, IXmlUnknownDataEventProvider
    {
        private SrDesignParameterDef realObject;
        internal IMoniker<IEvaluation> referenceMoniker;
        internal double startValue;
        internal double endValue;
        internal int steps;
        /// <summary>
        /// valueType and valueId are nullable, so each may be absent, while startValue, endValue
        /// and steps always hold a number, zero at the least.
        /// </summary>
        internal ExtensibleEnum<DimensionValueType>? valueType;
        internal KeyValuePair<int, double>[] values;
        internal ExtensibleEnum<SrDesignParameterValueId>? valueId;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue<IMoniker<IEvaluation>>(info, "referenceMoniker", out this.referenceMoniker);
            DeserializationProxy.GetValue<double>(info, "startValue", out this.startValue);
            DeserializationProxy.GetValue<double>(info, "endValue", out this.endValue);
            DeserializationProxy.GetValue<int>(info, "steps", out this.steps);
            DeserializationProxy.GetValue<ExtensibleEnum<DimensionValueType>?>(info, "valueType", out this.valueType);
            DeserializationProxy.GetValue<KeyValuePair<int, double>[]>(info, "values", out this.values);
            DeserializationProxy.GetValue<ExtensibleEnum<SrDesignParameterValueId>?>(info, "valueId", out this.valueId);
        }

        public void SetObjectData(object obj)
        {
            ((SrDesignParameterDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            // Only the first call constructs; every later call returns the same definition.
            if (this.realObject == null)
                this.realObject = new SrDesignParameterDef(this);
            return this.realObject;
        }
    }
}
