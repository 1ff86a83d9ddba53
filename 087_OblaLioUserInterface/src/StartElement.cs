using System;
using System.Xml;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Represents spanning XML start and end tag
    /// </summary>
    public class StartElement : IDisposable
    {
        /// <summary>
        /// Disposal closes whichever element this instance opened. Nested using blocks keep the
        /// start and end tags balanced.
        /// </summary>
        private readonly XmlWriter writer;

        /// <summary>
        /// Writes element without prefix and namespace
        /// </summary>
        public StartElement(XmlWriter writer, string name)
        {
            this.writer = writer;
            // A null prefix and a null namespace give an element with just the bare name.
            writer.WriteStartElement(null, name, null);
        }

        /// <summary>
        /// Writes element without namespace
        /// </summary>
        public StartElement(XmlWriter writer, string prefix, string name)
        {
            this.writer = writer;
            writer.WriteStartElement(prefix, name, null);
        }

        /// <summary>
        /// Writes element
        /// </summary>
        public StartElement(XmlWriter writer, string prefix, string name, string ns)
        {
            this.writer = writer;
            writer.WriteStartElement(prefix, name, ns);
        }

        /// <summary>
        /// Ends element
        /// </summary>
        public void Dispose()
        {
            // This ends the innermost open element, so instances have to be disposed in reverse
            // order of creation.
            writer.WriteEndElement();
        }
    }
}
