/*
 * Deserializes a named selection flag's check value, derived value and lock flag into fields.
 * GetRealObject turns them into a NamedSelectionFlagDef, created on first request and reused
 * afterwards. SetObjectData lets an existing definition read the same fields from this proxy.
 */
namespace OblaLio.Serialization
{
    using System.Runtime.Serialization;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.UserInterface;
    using OblaLio.Xml.Serialization;

    internal class NamedSelectionFlagDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData
    {
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue(info, "checkValue", out this.checkValue);
            DeserializationProxy.GetValue(info, "derivedValue", out this.derivedValue);
            DeserializationProxy.GetValue(info, "isValueLocked", out this.isValueLocked);
        }

        public void SetObjectData(object obj)
        {
            ((NamedSelectionFlagDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            // The definition is created only when none is cached yet, so every later call returns
            // the first one.
            if (this.def == null)
            {
                this.def = new NamedSelectionFlagDef(this);
            }
            return this.def;
        }
        
        #region Fields

        private NamedSelectionFlagDef def;
        
        /// <summary>
        /// Nullable, so the serialized data can hold no check value at all as distinct from zero.
        /// </summary>
        internal double? checkValue;
        internal IDerivedValue<double> derivedValue;
        internal bool isValueLocked;
        #endregion
    }
}
