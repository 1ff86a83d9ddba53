using OblaLio.UserInterface;

namespace OblaLio.Api.V18
{
    /// <summary>
    /// The V18 counterpart of a document (as V17's and V19's): a wrapper of the program's document,
    /// with the members the V18 API calls.
    /// </summary>
    public class Document
    {
        private readonly IDocument subject;

        private Document(IDocument subject)
        {
            this.subject = subject;
        }

        /// <summary>
        /// Null gives null.
        /// </summary>
        internal static Document Wrap(IDocument subject)
        {
            return subject == null ? null : new Document(subject);
        }

        internal static IDocument Unwrap(string argName, Document wrapper)
        {
            return wrapper == null ? null : wrapper.subject;
        }
    }
}
