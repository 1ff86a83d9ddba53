/*
 * Serializable abstract definition behind a named script group proxy, built under a stored
 * selection definition, copied from another definition or rebuilt from a deserialization proxy.
 * Its serialized form is the base definition data, tagged so that deserialization goes through
 * ScriptProxyDef_v1.
 */
namespace OblaLio
{
    [System.SerializableAttribute()]
    public abstract class NamedScriptGroupProxyDef : OblaLio.Definition, OblaLio.INamedScriptGroupProxyDef, OblaLio.IDefinition, System.ICloneable, System.Runtime.Serialization.ISerializable
    {
        public NamedScriptGroupProxyDef(OblaLio.IStoredSelectionDef parent) :
                base(parent)
        {
        }

        protected NamedScriptGroupProxyDef(OblaLio.NamedScriptGroupProxyDef other) :
                base(other)
        {
        }

        protected internal NamedScriptGroupProxyDef(OblaLio.Serialization.IDeserializationProxy proxy) :
                base(proxy)
        {
        }

        /// <summary>
        /// Writes only what the base definition writes, then records ScriptProxyDef_v1 as the type
        /// to deserialize into.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.ScriptProxyDef_v1));
        }

        internal void SetObjectData(OblaLio.Serialization.ScriptProxyDef_v1 data)
        {
        }
    }
}
