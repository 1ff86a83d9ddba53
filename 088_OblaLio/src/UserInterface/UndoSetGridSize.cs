/*
 * Undo record for a window's grid spacing. Apply restores the old minor tick interval and
 * minors-per-major count on the window found by id. GetRedoAction returns the same record with old
 * and new values swapped. If the window no longer resolves, Apply does nothing, and redo falls
 * back to NullUndoAction.Default, as it also does on any exception.
 */
using System;
using OblaLio.Serialization;

namespace OblaLio.UserInterface
{
	internal class UndoSetGridSize : IUndoAction
	{
		public UndoSetGridSize(int windowId, double oldMinorTickInterval, int oldMinorsInMajor, double newMinorTickInterval, int newMinorsInMajor)
		{
			this.windowId = windowId;
			this.oldMinorTickInterval = oldMinorTickInterval;
			this.oldMinorsInMajor = oldMinorsInMajor;
			this.newMinorTickInterval = newMinorTickInterval;
			this.newMinorsInMajor = newMinorsInMajor;
		}

		public IUndoAction GetRedoAction()
		{
			try
			{
				if (this.GraphicsWindow != null)
				{
					return new UndoSetGridSize(
						windowId,
						newMinorTickInterval,
						newMinorsInMajor,
						oldMinorTickInterval,
						oldMinorsInMajor);
				}
			}
			catch (Exception)
			{ }

			return NullUndoAction.Default;
		}

		public void Apply()
		{
			GraphicsWindow graphicsWindow = this.GraphicsWindow;
			if (graphicsWindow != null)
			{
				graphicsWindow.SetGridSize(oldMinorTickInterval, oldMinorsInMajor);
			}
		}

		protected GraphicsWindow GraphicsWindow
		{
			get
			{
				return GraphicsWindow.FromId(windowId);
			}
		}

		#region Fields

		private readonly int windowId;
		private readonly double oldMinorTickInterval;
		private readonly double newMinorTickInterval;
		private readonly int oldMinorsInMajor;
		private readonly int newMinorsInMajor;

		#endregion
	}
}
