/*
 * Represents a document known by its path, holding other documents registered under string ids.
 */
using Preview;
using System.Collections.Generic;

namespace BrasaLia {
	public class Document : IDocument {
		private string path;

		public string Path {
			get { return path; }
		}

		private Dictionary<string, IDocument> documents = new Dictionary<string, IDocument>();

		public void AddExternalDocument(string id, IDocument doc) {
			// Dictionary.Add throws on a duplicate or null id, so each id can be registered only
			// once.
			documents.Add(id, doc);
		}

		public bool TryGetExternalDocument(string id, out IDocument doc) {
			return documents.TryGetValue(id, out doc);
		}

		public ICollection<IDocument> ExternalDocuments {
			get {
				// Returns the dictionary's live value collection, which reflects later additions.
				return documents.Values;
			}
		}

		public Document(string path) {
			this.path = path;
		}

		public override string ToString() {
			return path;
		}
	}
}
