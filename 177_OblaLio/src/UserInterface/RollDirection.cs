namespace OblaLio.UserInterface
{
	/// <summary>
	/// Describes the type of undo operation that occurred
	/// </summary>
	public enum RollDirection
	{
		/// <summary>
		/// Values are explicit, so reordering the members leaves their numbers unchanged.
		/// </summary>
		Undo = 0,
		Redo = 1,
		Indeterminate = 2,

		/// <summary>
		/// The feature track's spellings: forward is redo, backward and previous go back as undo does.
		/// </summary>
		Forward = Redo,
		Backward = Undo,
		Previous = Undo,

		/// <summary>
		/// A feature track rolled to a block to regenerate it from there.
		/// </summary>
		Rolling = 3,
	}

	public enum RollEventType
	{
		/// <summary>
		/// Mid-command undo/redo
		/// </summary>
		Temporary,

		/// <summary>
		/// Committing the undo/redo operation
		/// </summary>
		Committed,
	}
}
