/*
 * Carries no fields of its own: Deserialize reads nothing, and the proxy either builds a
 * SerializationStubDef from itself or hands itself to an existing one.
 */
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;
namespace OblaLio.Serialization
{
    // Proxy for deserializing SerializationStubDef, filling in with deserialized data.

    internal class SerializationStubDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public void SetObjectData(object obj)
        {
            ((SerializationStubDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Creates the stub on the first call and returns that same instance afterwards.
        /// </summary>
        public object GetRealObject()
        {
            if (this.def == null)
            {
                this.def = new SerializationStubDef(this);
            }
            return this.def;
        }

        private SerializationStubDef def;
    }
}
