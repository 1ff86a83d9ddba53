/*
 * Deserialization proxy for a WeldingSymbolDef: Deserialize reads the text run properties and an
 * array of reference lines, SetObjectData passes the proxy to an existing WeldingSymbolDef, and
 * GetRealObject constructs one once and caches it in def.
 */
using OblaLio.Xml.Serialization;
using OblaLio.Geometry;
using System;
using System.Runtime.Serialization;
using Annotations = OblaLio.Annotations;

namespace OblaLio.Serialization
{
    internal class WeldingSymbolDef_v1 : global::OblaLio.Serialization.DeserializationProxy, IDeserializationProxy
    {
        private Annotations.WeldingSymbolDef def;

        internal Annotations.TextRunProperties textProperties;
        /// <summary>
        /// The array length comes from the stored data; nothing here limits its count.
        /// </summary>
        internal Annotations.IReferenceLine[] referenceLines_Values;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "textProperties", out textProperties);
            GetValue(info, "referenceLines_Values", out referenceLines_Values);
        }
        public override void SetObjectData(Object obj) { ((Annotations.WeldingSymbolDef)obj).SetObjectData(this); }

        public override object GetRealObject()
        {
            if (def == null)
                def = new Annotations.WeldingSymbolDef(this);
            return def;
        }
    }
}
