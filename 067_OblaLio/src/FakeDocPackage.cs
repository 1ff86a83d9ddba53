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

		/// <summary>
		/// What a save writes to this package is held here, so that a load from the same package
		/// reads it back.
		/// </summary>
		private IList<DocumentVersion> versionHistory;
		private IDictionary<Guid, int> highestSavedFromReleaseVersions;
		private DocumentProperties documentProperties;
		private readonly List<IDocPackageExtension> extensions = new List<IDocPackageExtension>();

		/// <summary>
		/// There is no file to keep open, so a usage holds nothing.
		/// </summary>
		public IDisposable AddUsage()
		{
			return new Usage();
		}

		private class Usage : IDisposable
		{
			public void Dispose()
			{
			}
		}

		/// <summary>
		/// There is no file to copy, so this throws NotSupportedException.
		/// </summary>
		public IDocPackage OpenTemporaryCopy(FileMode mode, FileAccess access)
		{
			throw new NotSupportedException();
		}

		public Guid DocumentId
		{
			get { return document.Id; }
		}

		public Guid DocumentVersion
		{
			get { return document.Version; }
		}

		public IList<DocumentVersion> VersionHistory
		{
			get { return versionHistory; }
		}

		public void SetVersionAndReleaseHistory(IList<DocumentVersion> versionHistory, IDictionary<Guid, int> highestSavedFromReleaseVersions)
		{
			this.versionHistory = versionHistory;
			this.highestSavedFromReleaseVersions = highestSavedFromReleaseVersions;
		}

		/// <summary>
		/// Nothing was read from a file, so the original table is the one that was written.
		/// </summary>
		public void GetVersionAndReleaseHistory(out IList<DocumentVersion> versionHistoryList, out IDictionary<Guid, int> highestSavedFromReleaseVersions, out IDictionary<Guid, int> highestSavedFromReleaseVersionsOriginal)
		{
			versionHistoryList = versionHistory;
			highestSavedFromReleaseVersions = this.highestSavedFromReleaseVersions;
			highestSavedFromReleaseVersionsOriginal = this.highestSavedFromReleaseVersions;
		}

		public ICollection<IDocPackageRelationship> Relationships
		{
			get { return relationships.Cast<IDocPackageRelationship>().ToList(); }
		}

		/// <summary>
		/// The target is found as DemandRelationship finds it; null when it is not open.
		/// </summary>
		public IDocPackageRelationship CreateRelationship(string targetAbsolutePath, string relationshipType, Guid targetDocId, Guid targetDocVersion)
		{
			return DemandRelationship(targetAbsolutePath, relationshipType, targetDocId, targetDocVersion);
		}

		/// <summary>
		/// The package has no parts, so this throws NotSupportedException.
		/// </summary>
		public IDocPackagePart GetPart(DocPackagePartId partId)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// False when the extension is already added.
		/// </summary>
		public bool AddExtension(IDocPackageExtension extension)
		{
			if (extensions.Contains(extension))
				return false;
			extensions.Add(extension);
			return true;
		}

		public bool RemoveExtension(IDocPackageExtension extension)
		{
			return extensions.Remove(extension);
		}

		/// <summary>
		/// The first added extension of the type, or null.
		/// </summary>
		public TDocPackageExtension GetExtension<TDocPackageExtension>() where TDocPackageExtension : class, IDocPackageExtension
		{
			return extensions.OfType<TDocPackageExtension>().FirstOrDefault();
		}

		public void SetDocumentProperties(DocumentProperties docProps)
		{
			documentProperties = new DocumentProperties(docProps);
		}

		/// <summary>
		/// Sets the values that were written to this package; leaves docProps as it is when none were.
		/// </summary>
		public void GetDocumentProperties(DocumentProperties docProps)
		{
			if (documentProperties == null)
				return;
			foreach (DocumentPropertyName property in Enum.GetValues(typeof(DocumentPropertyName)))
			{
				object value = documentProperties.GetValue(property);
				if (value != null)
					docProps.SetValue(property, value);
			}
		}
	}
}
