using OblaLio.Collections;

namespace OblaLio.Api.V13
{
	/// <summary>
	/// Tracks newly created documents.
	/// </summary>
	internal static class NewDocuments
	{
		/// <summary>
		/// The set is static and shared by all callers, and each document is recorded once.
		/// </summary>
		private static readonly Set<IDocument> newDocs = new Set<IDocument>();

		public static void Add(IDocument doc)
		{
			newDocs.Add(doc);
		}

		/// <summary>
		/// When creating new documents, we add them to a static list.
		/// If that list is not empty, this method retires the unused
		/// documents and clears the list.
		/// </summary>
		public static void DeleteUnusedDocuments()
		{
			// When no new documents were recorded, the application is not asked to retire
			// anything.
			if (newDocs.Count == 0) return;
			// Unused documents are retired first; the set is cleared only after that call returns.
			ApplicationManager.Application.RetireUnusedDocuments();
			newDocs.Clear();
		}
	}
}
