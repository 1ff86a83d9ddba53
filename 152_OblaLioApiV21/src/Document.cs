using System;

namespace OblaLio.Api.V21
{
    /// <summary>
    /// The API counterpart of a document, as V19's and V23's are written, with the members the V21
    /// callers use: wrapping and unwrapping the program's document.
    /// </summary>
    public class Document : IEquatable<Document>
    {
        private readonly IDocument subject;

        private Document(IDocument subject)
        {
            this.subject = subject;
        }

        /// <summary>
        /// Null in gives null out.
        /// </summary>
        internal static Document Wrap(IDocument subject)
        {
            return subject == null ? null : new Document(subject);
        }

        internal static IDocument Unwrap(string argName, Document wrapper)
        {
            return wrapper == null ? null : wrapper.subject;
        }

        public static bool operator ==(Document a, Document b)
        {
            if (((object)a) == ((object)b))
                return true;
            if (((object)a) == null || ((object)b) == null)
                return false;
            return a.subject == b.subject;
        }

        public static bool operator !=(Document a, Document b) { return !(a == b); }

        public bool Equals(Document other) { return this == other; }

        public override bool Equals(object other) { return this == other as Document; }

        public override int GetHashCode() { return subject.GetHashCode(); }
    }
}
