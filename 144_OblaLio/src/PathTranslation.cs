using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Journal;

namespace OblaLio
{
	/// <summary>
	/// Represents a translation of a path found in a journal to an actual file path
	/// </summary>
	[Serializable]
	public struct PathTranslation
	{
		/// <summary>
		/// A path string, or, for new documents, a document stringId
		/// </summary>
		[XmlAttribute("src")]
		public string SourcePath;

		/// <summary>
		/// A path string
		/// </summary>
		[XmlAttribute("dst")]
		public string TargetPath;

		/// <summary>
		/// Create a new path translation
		/// </summary>
		public PathTranslation(string from, string to)
		{
			SourcePath = from;
			TargetPath = to;
		}

		/// <summary>
		/// A saved document is keyed by its path. An unsaved one has no path and falls back to its
		/// name, which IsNewDocument recognises by the missing directory part.
		/// </summary>
		private static string GetDocumentStringId(IDocument doc)
		{
			string path = DocManager.Instance.GetDocumentPath(doc);
			if (string.IsNullOrEmpty(path))
				path = DocManager.Instance.GetDocumentName(doc);
			return path;
		}

		/// <summary>
		/// Create a path translation with a lookup key derived from the IDocument
		/// </summary>
		public static PathTranslation Create(IDocument doc, string target)
		{
            return new PathTranslation(GetDocumentStringId(doc), target);
		}

		/// <summary>
		/// Saved documents are excluded, so one that shares the name of an unsaved document is not
		/// matched.
		/// </summary>
		private static IEnumerable<IDocument> WalkNewDocumentsByName(string name)
		{
			foreach (IDocument doc in DocManager.Instance.Documents)
				if (DocManager.Instance.GetDocumentName(doc) == name && !DocManager.Instance.HasDocumentBeenSaved(doc))
					yield return doc;
		}

		private static IDocument FindNewDocumentByName(string name)
		{
			IDocument result;
			CollectionHelper.TryGetSingleMember(WalkNewDocumentsByName(name), out result);
			return result;
		}

		/// <summary>
		/// Gets a value indicating whether the path translation describes a new document
		/// (i.e. one that does not have a path on disk).
		/// </summary>
		public bool IsNewDocument
		{
			// For example, "Part1" has no directory and counts as new, while "C:\a\b.x" does not.
			// A null SourcePath also counts as new.
			get { return string.IsNullOrEmpty(Path.GetDirectoryName(SourcePath)); }
		}

		/// <summary>
		/// Gets the source document to be translated
		/// </summary>
		public IDocument SourceDocument
		{
			get
			{
				if (IsNewDocument)
					return FindNewDocumentByName(SourcePath);
				// Recorded paths go through the same conversion and resolution as TargetDocument
				// before lookup.
				string path = JournalHelper.ConvertToRightPath(SourcePath);
				path = JournalHelper.ResolveName(path, false);
				return DocManager.Instance.GetDocument(path);
			}
		}

		/// <summary>
		/// Gets the target document
		/// </summary>
		public IDocument TargetDocument
		{
			get 
			{
				// The target is always treated as a path, never as a new-document name.
				string path = JournalHelper.ConvertToRightPath(TargetPath);
				path = JournalHelper.ResolveName(path, false);
				return DocManager.Instance.GetDocument(path); 
			}
		}

		/// <summary>
		/// Gets a value indicating whether the the source and target paths are the
		/// same
		/// </summary>
		public bool IsIdentity
		{
			// The comparison ignores case, so "C:\A.x" and "c:\a.X" are identical. Two nulls also
			// compare equal.
			get { return string.Compare(SourcePath, TargetPath, true) == 0; }
		}

		/// <summary>
		/// Identity translations return false here.
		/// </summary>
		internal static bool IsSerialized(PathTranslation translation)
		{
			return !translation.IsIdentity;
		}
	}

}
