/*
 * Reads a datum symbol presentation's filled-triangle flag and identifier string from a
 * SerializationInfo. It then either builds one DatumSymbolPresentationDef from itself, caching it,
 * or passes itself to an existing instance through SetObjectData.
 */
using OblaLio.Annotations;

namespace OblaLio.Serialization
{
    internal class DatumSymbolPresentationDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        #region Fields
        /// <summary>
        /// Stays null until GetRealObject runs; after that the same object is returned.
        /// </summary>
        private DatumSymbolPresentationDef realObject;
        internal bool filledDatumTriangle;
        internal string datumIdentifier;
        #endregion Fields
        #region IDeserializationProxy Members
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            DeserializationProxy.GetValue<bool>(info, "filledDatumTriangle", out this.filledDatumTriangle);
            // Stored as read; this proxy applies no check to the string.
            DeserializationProxy.GetValue<string>(info, "datumIdentifier", out this.datumIdentifier);
        }

        public void SetObjectData(object obj)
        {
            ((DatumSymbolPresentationDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (realObject == null)
                realObject = new DatumSymbolPresentationDef(this);
            return realObject;
        }
        #endregion
    }
}
