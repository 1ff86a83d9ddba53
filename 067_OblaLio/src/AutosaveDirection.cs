namespace OblaLio
{
	/// <summary>
	/// Represents the direction of an autosave operation.
	/// </summary>
	public enum AutosaveDirection
	{
		/// <summary>
		/// The document is being saved
		/// </summary>
		Saving,

		/// <summary>
		/// The document is being restored
		/// </summary>
		Restoring,

		Any = Saving,

		Undo = Saving
	}

}
