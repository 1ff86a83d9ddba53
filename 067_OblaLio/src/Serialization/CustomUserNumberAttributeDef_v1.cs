using System.Runtime.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    /// <summary>
    /// This is the load proxy for the number definition. The field data is applied through the
    /// generic proxy, so Deserialize reads nothing here.
    /// </summary>
    internal class CustomUserNumberAttributeDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        CustomUserNumberAttributeDef def;

        /// <summary>
        /// Called when the object is deserialized.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Streaming context.</param>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        /// <summary>
        /// Sets the object data on a previously-created object.
        /// </summary>
        public void SetObjectData(object obj)
        {
            ((CustomUserNumberAttributeDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Gets the object or a previously created replacement.
        /// </summary>
        public object GetRealObject()
        {
            // The definition is created once and cached, so repeated calls return the same object.
            if (def == null)
                def = new CustomUserNumberAttributeDef(this);
            return def;
        }
    }
}
