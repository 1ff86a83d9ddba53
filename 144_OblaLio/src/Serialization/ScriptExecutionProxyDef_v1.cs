/*
 * Reads a ScriptExecutionProxyDef's script on load. Deserialize takes the "script" value,
 * GetRealObject builds the definition once and returns that same instance on later calls, and
 * SetObjectData copies the script into it.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

using OblaLio.Xml.Serialization;
using OblaLio.Serialization;

namespace OblaLio.Serialization
{
    internal class ScriptExecutionProxyDef_v1 : DeserializationProxy
    {
        internal string script;
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue(info, "script", out this.script);
        }

        public object GetRealObject()
        {
            if (realObject == null)
            {
                realObject = new ScriptExecutionProxyDef(this);
            }
            return realObject;
        }
        public void SetObjectData(object obj)
        {
            ((ScriptExecutionProxyDef)obj).SetObjectData(this);
        }
        private object realObject;
    }
}
