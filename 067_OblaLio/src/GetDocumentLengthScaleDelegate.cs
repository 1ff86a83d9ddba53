namespace OblaLio
{
	/// <summary>
	/// Represents a method that gets the document length scale .
	/// </summary>
	public delegate string GetDocumentLengthScaleDelegate(Document doc);
}
