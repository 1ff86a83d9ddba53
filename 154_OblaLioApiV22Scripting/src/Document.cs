using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V22
{
    /// <summary>
    /// A document, as V23's (reached through it), with the members the V22 callers use.
    /// </summary>
    public class Document
    {
        private Document(V23.Document inner)
        {
            Inner = inner;
        }

        internal V23.Document Inner { get; }

        /// <summary>
        /// Null in gives null out.
        /// </summary>
        internal static Document Wrap(V23.Document inner)
        {
            return inner == null ? null : new Document(inner);
        }

        /// <summary>
        /// Creates a new document shown in a new window, which becomes the active window.
        /// </summary>
        public static Document Create()
        {
            return Wrap(V23.Document.Create());
        }

        public Units Units
        {
            get { return new Units(Inner.Units); }
        }

        /// <summary>
        /// The document's main part (its root).
        /// </summary>
        public Part MainPart
        {
            get { return Part.Wrap(Inner.MainPart); }
        }

        /// <summary>
        /// The parts of the document.
        /// </summary>
        public ICollection<Part> Parts
        {
            get { return Inner.Parts.Select(Part.Wrap).ToList(); }
        }

        /// <summary>
        /// The layer of that name; null when there is none.
        /// </summary>
        public Layer GetLayer(string name)
        {
            return Layer.Wrap(Inner.GetLayer(name));
        }

        public override bool Equals(object obj)
        {
            Document other = obj as Document;
            return other != null && Equals(Inner, other.Inner);
        }

        public override int GetHashCode()
        {
            return Inner.GetHashCode();
        }
    }
}
