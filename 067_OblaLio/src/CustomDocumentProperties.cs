using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// A document's custom properties: the list saved in the package's custom-properties part with
    /// XmlSerializer&lt;CustomDocumentProperties&gt;.
    /// </summary>
    [Serializable]
    public class CustomDocumentProperties
    {
        private readonly List<CustomDocumentProperty> properties = new List<CustomDocumentProperty>();

        [NonSerialized]
        private IDocument document;

        public CustomDocumentProperties()
        {
        }

        /// <summary>
        /// Copies each property through its kind's copy constructor.
        /// </summary>
        public CustomDocumentProperties(CustomDocumentProperties other)
        {
            foreach (CustomDocumentProperty property in other.properties)
                this.properties.Add(Copy(property));
        }

        private static CustomDocumentProperty Copy(CustomDocumentProperty property)
        {
            if (property is CustomDocumentNumberProperty number)
                return new CustomDocumentNumberProperty(number);
            if (property is CustomDocumentTextProperty text)
                return new CustomDocumentTextProperty(text);
            if (property is CustomDocumentBoolProperty flag)
                return new CustomDocumentBoolProperty(flag);
            return new CustomDocumentDateProperty((CustomDocumentDateProperty)property);
        }

        public List<CustomDocumentProperty> Properties
        {
            get { return this.properties; }
        }

        /// <summary>
        /// The document reads its properties through this, so a property added to the list gets
        /// its owner on the next read.
        /// </summary>
        [XmlIgnore]
        public IDocument Document
        {
            get { return this.document; }
            internal set
            {
                this.document = value;
                foreach (CustomDocumentProperty property in this.properties)
                    property.Document = value;
            }
        }

        /// <summary>
        /// Puts property in the place of existing.
        /// </summary>
        public void Replace(CustomDocumentProperty existing, CustomDocumentProperty property)
        {
            int index = this.properties.IndexOf(existing);
            this.properties[index] = property;
            property.Document = this.document;
        }
    }
}
