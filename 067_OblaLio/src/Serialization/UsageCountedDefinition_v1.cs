/*
 * Deserialization proxy that reads no data and only hands itself to an existing
 * UsageCountedDefinition.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;
namespace OblaLio.Serialization
{
    // Proxy for deserializing UsageCountedDefinition, filling in with deserialized data.

    internal class UsageCountedDefinition_v1 : DeserializationProxy, IDeserializationProxy
    {
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public void SetObjectData(object obj)
        {
            ((UsageCountedDefinition)obj).SetObjectData(this);
        }

        /// <summary>
        /// Always throws InvalidOperationException; the target must already exist and be filled
        /// through SetObjectData.
        /// </summary>
        public object GetRealObject()
        {
            throw new InvalidOperationException();
        }
    }
}
