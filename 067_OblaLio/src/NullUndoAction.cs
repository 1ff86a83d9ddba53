namespace OblaLio
{
	/// <summary>
	/// An undo action that changes nothing; its redo is itself. Stands where there is nothing left to roll, such
	/// as a closed document.
	/// </summary>
	public sealed class NullUndoAction : IUndoAction
	{
		/// <summary>
		/// The one instance.
		/// </summary>
		public static readonly NullUndoAction Default = new NullUndoAction();

		NullUndoAction()
		{
		}

		public IUndoAction GetRedoAction()
		{
			return this;
		}

		public void Apply()
		{
		}
	}
}
