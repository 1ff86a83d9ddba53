namespace OblaLio
{
	/// <summary>
	/// Returned when the monikers in the supplied documents are resolved
	/// </summary>
	public enum MonikerResolveStatus
	{
		/// <summary>
		/// Operation was successful.
		/// </summary>
		Found,	
		/// <summary>
		/// Ancestor was not found (i.e component deleted or document not supplied).
		/// </summary>
		NotFound,
		/// <summary>
		/// Operation was unable to complete
		/// </summary>
		Unknown,
	}
}
