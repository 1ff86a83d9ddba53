namespace OblaLio
{
	/// <summary>
	/// Represents a method that gets the document length.
	/// </summary>
	public delegate string GetDocumentLengthTypeDelegate(Document doc);
}
