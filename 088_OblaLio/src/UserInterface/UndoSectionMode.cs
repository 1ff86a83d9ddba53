using System;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Undoes a section mode change of a window (the surface to hatched surface switch), by window
	/// id, so it does nothing once that window is gone.
	/// </summary>
	internal class UndoSectionMode : IUndoAction
	{
		public UndoSectionMode(int windowId, SectionMode oldValue, SectionMode newValue)
		{
			this.windowId = windowId;
			this.oldValue = oldValue;
			this.newValue = newValue;
		}

		/// <summary>
		/// Redo swaps the old and new modes. Returns the null action if the window no longer exists.
		/// </summary>
		public IUndoAction GetRedoAction()
		{
			if (GraphicsWindow.FromId(windowId) != null)
				return new UndoSectionMode(windowId, newValue, oldValue);
			return NullUndoAction.Default;
		}

		public void Apply()
		{
			GraphicsWindow graphicsWindow = GraphicsWindow.FromId(windowId);
			if (graphicsWindow != null)
				graphicsWindow.SectionMode = oldValue;
		}

		#region Fields

		private readonly int windowId;
		private readonly SectionMode oldValue;
		private readonly SectionMode newValue;

		#endregion
	}
}
