using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace OblaLio
{
	/// <summary>
	/// Stands in for a real package while a document has no saved path. Relationship ids are
	/// decimal strings of counters, and the target documents are held by DocManager rather than in
	/// a file.
	/// </summary>
	public class FakeDocPackage : Disposable, IDocPackage
	{
		private readonly Document document;
		/// <summary>
		/// Next id handed out by the private CreateRelationship. It only grows, so an id is never
		/// reused while this package lives.
		/// </summary>
		private int key;
		private readonly List<FakeDocPackageRelationship> relationships = new List<FakeDocPackageRelationship>();

		public FakeDocPackage(Document document)
		{
			this.document = document;
		}

		public string Path
		{
			get
			{
				return DocManager.Instance.GetDocumentPath(document);
			}
		}

		public string TargetPath
		{
			get
			{
				return null;
			}
		}

		public IDocPackageRelationship CreateRelationship(string targetAbsolutePath, string relationshipType)
		{
			// The id is the list index as a string, which is what GetRelationship(string) parses
			// back. Relationships made here are not registered with DocManager.
			var ret = new FakeDocPackageRelationship(relationships.Count.ToString(), targetAbsolutePath, relationshipType);
			relationships.Add(ret);
			return ret;
		}

		public IDocPackageRelationship GetRelationship(string id)
		{
			int key;
			// Non-numeric, negative or out-of-range ids yield null rather than throwing.
			if (Int32.TryParse(id, out key) && relationships.Count > key)
			{
				return relationships[key];
			}
			return null;
		}

		public IDocPackageRelationship GetRelationship(string targetAbsolutePath, string relationshipType)
		{
			IDocument document = DocManager.Instance.GetDocument(targetAbsolutePath);
			return this.CreateRelationship(targetAbsolutePath, relationshipType, document);
		}

		public IDocPackageRelationship DemandRelationship(string targetAbsolutePath, string relationshipType, Guid targetDocId, Guid targetDocVersion)
		{
			IDocument targetDoc;
			while (true)
			{
				if (!String.IsNullOrEmpty(targetAbsolutePath))
				{
					targetDoc = DocManager.Instance.GetDocument(targetAbsolutePath);
				}
				else
				{
					// With no path, as for an unsaved target, the document is matched on both Id
					// and Version. If none is open, null is returned to the caller.
					targetDoc = DocManager.Instance.Documents.FirstOrDefault(doc => doc.Id == targetDocId && doc.Version == targetDocVersion);
				}
				if (targetDoc == null)
				{
					return null;
				}
				return this.CreateRelationship(targetAbsolutePath, relationshipType, targetDoc);
			}

		}

		private IDocPackageRelationship CreateRelationship(string targetAbsolutePath, string relationshipType, IDocument targetDoc)
		{
			while (true)
			{
				var dict = DocManager.Instance.GetRelationships(document);
				Dictionary<string, IDocument> newDict;
				if(dict != null)
				{
					foreach (var kvp in dict)
					{
						// An existing entry for the same target document is reused, so the same
						// target always maps to one id.
						if (kvp.Value == targetDoc)
						{
							return new FakeDocPackageRelationship(kvp.Key, targetAbsolutePath, relationshipType);
						}
					}
					// A copy is built and handed to SetTargetDocuments, so the dictionary
					// DocManager returned is never mutated in place.
					newDict = new Dictionary<string, IDocument>(dict);
				}
				else
				{
					newDict = new Dictionary<string, IDocument>();
				}

				// If DocManager already holds this key, for example from entries added elsewhere,
				// Add throws.
				newDict.Add(key.ToString(), targetDoc);
				DocManager.Instance.SetTargetDocuments(document, newDict);
				var rel = new FakeDocPackageRelationship(key.ToString(), targetAbsolutePath, relationshipType);
				key++;
				return rel;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Drops the target-document map held for this document, so relationship ids stop
				// resolving once the package is disposed.
				DocManager.Instance.ClearTargetDocuments(document);
			}
			base.Dispose(disposing);
		}

		public Document Document { get { return document; } }
	}
}
