/*
 * Carries createdInVersion from serialized data into a VersionedDefinition, whose GetObjectData
 * names this proxy type; Deserialize fills the field first, then SetObjectData passes the proxy to
 * the target.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    class VersionedDefinition_v1 : DeserializationProxy, IDeserializationProxy
    {
        internal int createdInVersion;

        #region IDeserializationProxy Members
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "createdInVersion", out createdInVersion);
        }

        public void SetObjectData(object obj)
        {
            ((VersionedDefinition)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            // Calling this always fails, since the proxy only feeds data to an existing object
            // through SetObjectData.
            throw new InvalidOperationException();
        }
        #endregion IDeserializationProxy Members
    }
}
