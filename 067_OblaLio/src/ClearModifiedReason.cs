namespace OblaLio
{
	/// <summary>
	/// Specifies the reason why the IsModfied flag on the document is being cleared.
	/// </summary>
	public enum ClearModifiedReason
	{
		/// <summary>
		/// The document has just been created programatically.
		/// </summary>
		Created,
		/// <summary>
		/// The document has just been loaded.
		/// </summary>
		Loaded,
		/// <summary>
		/// The document has just been saved.
		/// </summary>	
		Saved,
		/// <summary>
		/// The document has been modified by being converted to a lightweight upon saving.
		/// </summary>	
		ConvertedToLightweight,
		/// <summary>
		/// The document has been changed by an automatic repair that should not mark it modified.
		/// </summary>
		Manual,
		Conversion = Manual
	}
}
