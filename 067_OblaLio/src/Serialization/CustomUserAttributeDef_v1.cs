using System.Runtime.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    // Only for Serialization:
    internal class CustomUserAttributeDef_v1<TValueType> : DeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// These fields hold the values read from the stream until SetObjectData copies them onto
        /// the definition.
        /// </summary>
        internal TValueType value;
        internal string name;

        /// <summary>
        /// Reads the serialized values when the object is deserialized.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Streaming context.</param>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "name", out name);
            GetValue(info, "value", out value);
        }

        /// <summary>
        /// Sets the object data on a previously-created object.
        /// </summary>
        public void SetObjectData(object obj)
        {
            ((CustomUserAttributeDef<TValueType>)obj).SetObjectData(this);
        }
        /// <summary>
        /// It returns null, so this proxy supplies no replacement object of its own.
        /// </summary>
        public object GetRealObject()
        { return null;
        }
    }

}
