/*
 * Stands in for a saved SSNoteDef from the Annotations namespace that has no values of its own to
 * read. It yields one note, built on the first GetRealObject call and cached, or gives itself to
 * an existing note through SetObjectData.
 */
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    internal class SSNoteDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        #region Fields
        private Annotations.SSNoteDef realObject;
        #endregion Fields

        #region IDeserializationProxy Members

        /// <summary>
        /// Left empty; there are no fields to fill.
        /// </summary>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public void SetObjectData(object obj)
        {
            ((Annotations.SSNoteDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Repeated calls return the same note, so references resolved from one proxy share a
        /// single object.
        /// </summary>
        public object GetRealObject()
        {
            if (realObject == null)
                realObject = new Annotations.SSNoteDef(this);
            return realObject;
        }
        #endregion
    }
}
