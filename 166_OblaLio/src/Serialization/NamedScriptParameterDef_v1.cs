/*
 * Carries a named script parameter's serialized name and unit type from Deserialize into a
 * NamedScriptParameterDef. GetRealObject constructs that definition from the proxy once and caches
 * it. SetObjectData instead passes the proxy to an existing definition.
 */
namespace OblaLio.Serialization
{
    using System.Runtime.Serialization;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.UserInterface;
    using OblaLio.Xml.Serialization;

    internal class NamedScriptParameterDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData
    {
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue(info, "name", out this.name);
            DeserializationProxy.GetValue(info, "unitType", out this.unitType);
        }

        public void SetObjectData(object obj)
        {
            ((NamedScriptParameterDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            // Cached so that all requests for the real object get the same definition.
            if (this.realObject == null)
            {
                this.realObject = new NamedScriptParameterDef(this);
            }
            return this.realObject;
        }
        
        #region Fields

        private NamedScriptParameterDef realObject;
        
        internal string name;
        /// <summary>
        /// An ExtensibleEnum wrapper lets an unrecognized unit type value be kept instead of being
        /// lost.
        /// </summary>
        internal ExtensibleEnum<NamedScriptParameterUnitType> unitType;
        #endregion
    }
}
