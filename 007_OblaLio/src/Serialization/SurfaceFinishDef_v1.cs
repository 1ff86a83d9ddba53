/*
 * Reads a surface finish definition from a SerializationInfo: the material removal allowance, a
 * keyed array of text fields, an all-around flag, a template moniker, a font size and a line
 * weight. GetRealObject turns these into one cached SurfaceFinishDef, and SetObjectData passes the
 * proxy to an existing one. Deserialize must run first for these fields to be set.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

using OblaLio.Annotations;
using OblaLio.Collections;

namespace OblaLio.Serialization
{
    internal class SurfaceFinishDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        #region Fields
        private SurfaceFinishDef realObject;
        internal ExtensibleEnum<SurfaceFinishMaterialRemovalAllowance> materialRemovalAllowance;
        /// <summary>
        /// Pairs each string key with a Text value, kept in the saved order.
        /// </summary>
        internal KeyValuePair<string, Annotations.Text>[] fields;
        internal bool allAroundSymbol;
        /// <summary>
        /// Declared as the concrete BasicMoniker, not the IMoniker interface used elsewhere, so the
        /// saved entry is read as that type.
        /// </summary>
        internal BasicMoniker<ISurfaceFinishTemplate> templateMoniker;

        internal double fontSize;

        internal LineWeight lineWeight;
        #endregion Fields

        #region IDeserializationProxy Members

        /// <summary>
        /// The reads follow a different order than the field declarations; this is harmless because
        /// each value is found by its key.
        /// </summary>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue<ExtensibleEnum<SurfaceFinishMaterialRemovalAllowance>>(info, "materialRemovalAllowance", out this.materialRemovalAllowance);
            DeserializationProxy.GetValue<double>(info, "fontSize", out this.fontSize);
            DeserializationProxy.GetValue<bool>(info, "allAroundSymbol", out this.allAroundSymbol);
            DeserializationProxy.GetValue<KeyValuePair<string, Annotations.Text>[]>(info, "fields", out this.fields);
            DeserializationProxy.GetValue<BasicMoniker<ISurfaceFinishTemplate>>(info, "templateMoniker", out this.templateMoniker);

            // Read last.
            DeserializationProxy.GetValue<LineWeight>(info, "lineWeight", out this.lineWeight);
        }

        public void SetObjectData(object obj)
        {
            ((SurfaceFinishDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (realObject == null)
                realObject = new SurfaceFinishDef(this);
            return realObject;
        }
        #endregion
    }
}
