namespace OblaLio
{
	/// <summary>
	/// Represents the current state of the app when any changes to the document are to be expected in the near future.
	/// </summary>
	public enum AutosaveChangeState
	{
		/// <summary>
		/// Expecting to save the app (no more changes to the application)
		/// </summary>
		Saving,

		/// <summary>
		/// Expecting to make changes to the application
		/// </summary>
		Modifying,

        /// <summary>
		/// Expecting the document will be closed.
		/// </summary>
		Closing
	}
}
