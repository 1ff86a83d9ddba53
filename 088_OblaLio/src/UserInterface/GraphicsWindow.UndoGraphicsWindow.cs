namespace OblaLio.UserInterface
{
	public abstract partial class GraphicsWindow
	{
		/// <summary>
		/// Base of the undo steps that act on one graphics window (144 UndoChangeWindowBackground,
		/// UndoChangeWindowBackgroundColor, UndoChangeWindowBackgroundEnvironment). The window is
		/// kept by id, so a step finds it again with FromId, or finds nothing once it is gone.
		/// </summary>
		public abstract class UndoGraphicsWindow : IUndoAction
		{
			protected UndoGraphicsWindow(int windowId)
			{
				WindowId = windowId;
			}

			protected int WindowId { get; }

			public abstract IUndoAction GetRedoAction();

			/// <summary>
			/// The derived steps restore their own setting after calling this; the base holds nothing
			/// more to restore.
			/// </summary>
			public virtual void Apply()
			{
			}
		}
	}
}
