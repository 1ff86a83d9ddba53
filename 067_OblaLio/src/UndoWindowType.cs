namespace OblaLio
{
	/// <summary>
	/// Undo targets that are not documents (a document's target is its runtime key, never 0).
	/// </summary>
	public enum UndoWindowType
	{
		/// <summary>
		/// The host application, the target before any document is loaded.
		/// </summary>
		Host = 0,
	}
}
