/*
 * A document with a path, plus external documents that are stored and looked up by a string id.
 */
using System.Collections.Generic;

namespace Preview
{
    public interface IDocument
    {
        string Path { get; }
        bool TryGetExternalDocument(string id, out IDocument doc);
        void AddExternalDocument(string id, IDocument doc);
        ICollection<IDocument> ExternalDocuments { get; }
    }
}
