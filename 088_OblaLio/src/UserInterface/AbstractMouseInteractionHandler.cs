using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Adds mouse event hooks to the click base. Every hook does nothing by default.
	/// </summary>
	public abstract class AbstractMouseInteractionHandler : AbstractClickInteractionHandler, IMouseHandler
	{
		public AbstractMouseInteractionHandler(IInteractionWindow window)
			: base(window)
		{ }

		/// <summary>
		/// Handle the Escape key. (Bug ID 136481)
		/// Only handling the Escape key in MouseDown processing.  After the Escape has
		/// been consumed, MouseMove is called and goes to SnapManager processing.
		/// Trying to use SnapMoused triggers an exception in modeler when handling
		/// edges with no curves - e.g. triangularsurface
		/// </summary>
		/// <returns>'true' if the Escape keystroke was processed, otherwise false</returns>
		public virtual bool ProcessEscape()
		{
			// Escape is left unhandled by default.
			return false;
		}

		public virtual void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
		}

		public virtual void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
		}

		public virtual void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
		}

		public virtual bool UpdateSelectionFirst
		{
			get { return false; }
		}
	}
}
