namespace OblaLio
{
	/// <summary>
	/// Represents the various Custom Property File Data types
	/// </summary>
	public enum CustomDocumentPropertyType
	{
		/// <summary>
		/// The text.
		/// </summary>
		Text,
		
		/// <summary>
		/// The number.
		/// </summary>
		Number,
		
		/// <summary>
		/// The date.
		/// </summary>
		Date,
		
		/// <summary>
		/// The boolean.
		/// </summary>
		Boolean
	}
}
