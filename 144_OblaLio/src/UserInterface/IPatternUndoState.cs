namespace OblaLio.UserInterface
{
	/// <summary>
	/// The undo state of a pattern tool (BasePatternUndoState and the states of the pattern handlers).
	/// </summary>
	internal interface IPatternUndoState : IUIState
	{
	}
}
