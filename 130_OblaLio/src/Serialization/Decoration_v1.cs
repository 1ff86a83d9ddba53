using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    /// <summary>
    /// Proxy for Decoration, covering the saved forms of its images.
    /// </summary>
    class Decoration_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        Decoration dec = null;

        //Version 148 data
        public string name = null;
        public string groupName = null;

        //(1) imageIds was serialized until version 150, where the raw image data was stored
        // in drawing. This supports backwards compatibility.
        public string[] imageIds = null;
        /// <summary>
        /// Only one of imageData and imageIds is read, chosen by Decoration.SaveImageWithDef.
        /// </summary>
        public System.Drawing.Image[] imageData = null;

        // For Backwards compatibility with 149, where all images stored in the document were stored as simple strings
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release231Dev)]
        public string[] images = null;

        /// <summary>
        /// Deserializes this object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            // The obsolete string list is cleared so that it never carries stale data into the
            // decoration.
            this.images = null;

            GetValue(info, "name", out this.name);
            GetValue(info, "groupName", out this.groupName);
            // The image field is chosen by the global setting, not by the file's contents.
            if (Decoration.SaveImageWithDef)
                GetValue(info, "imageData", out imageData);
            else
                GetValue(info, "imageIds", out imageIds);
        }

        /// <summary>
        /// Sets this object.
        /// </summary>
        /// <param name="obj"></param>
        public void SetObjectData(object obj)
        {
            ((Decoration)obj).SetObjectData(this);
        }

        /// <summary>
        /// Gets the real object.
        /// </summary>
        /// <returns></returns>
        public object GetRealObject()
        {
            // The decoration is built once and cached, so repeated calls return the same instance.
            return dec ?? (dec = new Decoration(this));
        }
    }
}
