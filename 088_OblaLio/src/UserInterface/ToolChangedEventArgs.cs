/*
 * Carries the old and new interaction tool of a tool change, together with the SetToolOperation
 * that caused it.
 */
namespace OblaLio.UserInterface
{
	public class ToolChangedEventArgs : ValueChangedEventArgs<IInteractionTool>
	{
		private readonly SetToolOperation operation;

		public ToolChangedEventArgs(IInteractionTool oldValue, IInteractionTool newValue, SetToolOperation operation) : base(oldValue, newValue)
		{
			this.operation = operation;
		}

		public SetToolOperation Operation => this.operation;
	}
}
