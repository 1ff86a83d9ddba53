/*
 * Reads a ScriptParameterProxyDef on load. Deserialize takes the double stored under "value",
 * GetRealObject builds the definition once and returns that cached instance afterwards, and
 * SetObjectData passes this proxy to it.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

using OblaLio.Xml.Serialization;
using OblaLio.Serialization;

namespace OblaLio.Serialization
{
    internal class ScriptParameterProxyDef_v1 : DeserializationProxy
    {
        internal double value;
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue(info, "value", out this.value);
        }

        public object GetRealObject()
        {
            if (realObject == null)
            {
                realObject = new ScriptParameterProxyDef(this);
            }
            return realObject;
        }
        public void SetObjectData(object obj)
        {
            ((ScriptParameterProxyDef)obj).SetObjectData(this);
        }
        private object realObject;
    }
}
