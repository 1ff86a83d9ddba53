using System;
using System.Runtime.InteropServices;
using OblaLio.Collections;
using OblaLio.Xml;
using OblaLio.Serialization;

namespace OblaLio.DocumentArchive
{
    /// <summary>
    /// The string identifier for a directory or all document
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct SerializationId
    {
        /// <summary>
        /// The name of the identifier
        /// </summary>
        [FieldOffset(0)]
        string name;
        /// <summary>
        /// The Optional Document of the identifier
        /// </summary>
        [FieldOffset(0)]
        IDocument doc;

        /// <summary>
        /// The source of the identifier.  Either the name or the document.
        /// </summary>
        [FieldOffset(0)]
        internal object source;

        /// <summary>
        /// Determines whether this instance is empty.
        /// </summary>
        /// <value><c>true</c> if this instance is empty; otherwise, <c>false</c>.</value>
        public bool IsEmpty
        {
            // name, doc and source share offset 0, so any of them being set makes source non-null;
            // a default instance is empty.
            get { return this.source == null;  }
        }

        /// <summary>
        /// If truly a document, SourceType will be the IDocument
        /// If truly a name, SourceType will be the string
        /// If this is some other type, there is a contract issue. 
        /// </summary>
        private Type SourceType
        {
            get
            {
                if (this.source != null)
                    return this.source.GetType();
                else
                    return null;
            }
        }

        /// <summary>
        /// Creates the specified source
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The created serilziation id.</returns>
        public static SerializationId Create(string name)
        {
            // An empty name is rejected, so a name id is never empty.
            StringArgument.IsNotEmpty("name", name);
            // Setting name also sets source, because the fields overlap; Name then reads it back
            // through source.
            return new SerializationId { name = name };
        }

        /// <summary>
        /// Creates the specified source
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <returns>The created serialization id.</returns>
        public static SerializationId Create(IDocument doc)
        {
            Argument.IsNotNull("doc", doc);
            return new SerializationId {doc = doc };
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            // A document-based id gives null here, and a name-based id gives null from Document.
            get { return this.source as string; }
        }

        /// <summary>
        /// Gets the document.
        /// </summary>
        /// <value>The document.</value>
        public IDocument Document
        {
            get { return this.source as IDocument;  }
        }

        /// <summary>
        /// Performs an implicit conversion from <see cref="System.String"/> to <see cref="SerializationId"/>.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The identifier</returns>
        public static implicit operator SerializationId(string name)
        {
            // Converting a string goes through Create, so a null or empty string throws instead of
            // giving an empty id.
            return SerializationId.Create(name);
        }

        /// <summary>
        /// Performs an implicit conversion from <see cref="OblaLio.Document"/> to <see cref="SerializationId"/>.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <returns>The identifier</returns>
        public static implicit operator SerializationId(Document doc)
        {
            // A Document converts through IDocument, so a null document throws the argument check.
            return SerializationId.Create((IDocument)doc);
        }
    }
}
