/*
 * Reads a named selection's name, stored selection objects and optional section plane from
 * serialized data into fields. It then yields a NamedSelectionDef, either built once by
 * GetRealObject and cached, or filled in place through SetObjectData on an existing definition.
 */
namespace OblaLio.Serialization
{
    using System.Runtime.Serialization;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.UserInterface;
    using OblaLio.Xml.Serialization;

    internal class NamedSelectionDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData
    {
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue(info, "name", out this.name);
            DeserializationProxy.GetValue(info, "storedObjects", out this.storedObjects);
            DeserializationProxy.GetValue(info, "sectionPlane", out this.sectionPlane);
        }

        public void SetObjectData(object obj)
        {
            ((NamedSelectionDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.realObject == null)
            {
                // After the first call, the same NamedSelectionDef is returned, so all references
                // to this serialized selection resolve to one object.
                this.realObject = new NamedSelectionDef(this);
            }
            return this.realObject;
        }
        
        #region Fields

        private NamedSelectionDef realObject;
        
        internal string name;
        internal IStoredSelectionObject[] storedObjects;
        /// <summary>
        /// Read under "sectionPlane"; held as an IPlane like the other fields it is passed on
        /// through the proxy.
        /// </summary>
        internal IPlane sectionPlane;
        #endregion
    }
}
