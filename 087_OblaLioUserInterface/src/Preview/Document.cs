/*
 * Holds a document path and a table of the other documents it refers to, keyed by string id.
 * RenderListIncomplete.FromStream resolves component references through TryGetExternalDocument,
 * and ToString returns the path.
 */
using System.Collections.Generic;

namespace Preview
{
    public class Document : IDocument
    {
        private string path;
        private Dictionary<string, IDocument> documents = new Dictionary<string, IDocument>();

        public Document(string path)
        {
            this.path = path;
        }

        public string Path
        {
            get { return path; }
        }

        /// <summary>
        /// Dictionary.Add throws on a null or already registered id, so each id can be registered
        /// only once.
        /// </summary>
        public void AddExternalDocument(string id, IDocument doc)
        {
            documents.Add(id, doc);
        }

        public bool TryGetExternalDocument(string id, out IDocument doc)
        {
            return documents.TryGetValue(id, out doc);
        }

        /// <summary>
        /// Returns the dictionary's live value collection, which reflects documents added later.
        /// </summary>
        public ICollection<IDocument> ExternalDocuments
        {
            get { return documents.Values; }
        }

        public override string ToString()
        {
            return path;
        }
    }
}
