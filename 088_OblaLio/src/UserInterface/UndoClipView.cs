using System;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Puts a window's clip view back as it was (set with its shape, frame and radius, or not set),
	/// by window id, so it does nothing once that window is gone.
	/// </summary>
	internal class UndoClipView : IUndoAction
	{
		public UndoClipView(int windowId, bool isClipViewSet, ClipViewShape shape, IFrame frame, double radius)
		{
			this.windowId = windowId;
			this.isClipViewSet = isClipViewSet;
			this.shape = shape;
			this.frame = frame;
			this.radius = radius;
		}

		/// <summary>
		/// The redo action holds the window's clip view as it is now, before this action is applied.
		/// Returns the null action if the window no longer exists.
		/// </summary>
		public IUndoAction GetRedoAction()
		{
			GraphicsWindow graphicsWindow = GraphicsWindow.FromId(windowId);
			if (graphicsWindow == null)
				return NullUndoAction.Default;
			bool isSet = graphicsWindow.IsClipViewSet;
			return new UndoClipView(windowId, isSet, graphicsWindow.ClipViewShape,
				isSet ? graphicsWindow.ClipViewFrame : null, graphicsWindow.ClipViewRadius);
		}

		public void Apply()
		{
			GraphicsWindow graphicsWindow = GraphicsWindow.FromId(windowId);
			if (graphicsWindow == null)
				return;
			if (isClipViewSet && frame != null)
				graphicsWindow.CreateClipView(shape, frame, radius);
			else
				graphicsWindow.ClearClipView();
		}

		#region Fields

		private readonly int windowId;
		private readonly bool isClipViewSet;
		private readonly ClipViewShape shape;
		private readonly IFrame frame;
		private readonly double radius;

		#endregion
	}
}
