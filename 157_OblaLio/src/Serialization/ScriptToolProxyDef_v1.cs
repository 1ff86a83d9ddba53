/*
 * Reads a desired value and the modify and measure scripts from serialization data, then passes
 * them to a ScriptToolProxyDef, either one handed in to be filled or one built from this proxy.
 */
namespace OblaLio.Serialization
{
    internal class ScriptToolProxyDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        private ScriptToolProxyDef def;
        internal double desiredValue;
        internal string modifyScript;
        internal string measureScript;

        public void Deserialize(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            GetValue(info, "desiredValue", out desiredValue);
            GetValue(info, "modifyScript", out modifyScript);
            GetValue(info, "measureScript", out measureScript);
        }

        public void SetObjectData(object obj)
        {
            var def = ((ScriptToolProxyDef)obj);
            if (def != null)
                def.SetObjectData(this);
        }
        public object GetRealObject()
        {
            // Builds the definition on the first call and caches it, so later calls return the
            // same instance.
            return def ?? (def = new ScriptToolProxyDef(this));
        }
    }
}
