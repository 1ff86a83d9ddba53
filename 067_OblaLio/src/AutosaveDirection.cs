namespace OblaLio
{
	/// <summary>
	/// Represents the direction of an autosave operation.
	/// </summary>
	public enum AutosaveDirection
	{
		Any = Saving,

		/// <summary>
		/// The document is being saved
		/// </summary>
		Saving = 0,

		Undo = Saving,

		/// <summary>
		/// The document is being restored
		/// </summary>
		Restoring = 1
	}

}
