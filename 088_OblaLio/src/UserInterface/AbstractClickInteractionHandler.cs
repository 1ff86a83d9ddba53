/*
 * Base for click-driven handlers. It adds a Clicking state to the shared mouseOperation field. The
 * click and multi-click hooks do nothing, or return false, until a subclass overrides them, and
 * IsClicked switches the Clicking state on and off.
 */
using System;
using System.Windows.Forms;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	public abstract class AbstractClickInteractionHandler : AbstractInteractionHandler, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag
	{
		public AbstractClickInteractionHandler(IInteractionWindow window)
			: base(window)
		{ }

		public virtual void StartClick(ILine cursorRay)
		{ }

		public virtual void Click(ILine cursorRay)
		{ }

		public virtual bool DoubleClick(MouseEventArgs e)
		{
			return false;
		}

		public virtual bool TripleClick(MouseEventArgs e)
		{
			return false;
		}

		/// <summary>
		/// Unlike the base version, this raises the aborted event only while a drag or click is in
		/// progress, then always resets the state to None.
		/// </summary>
		public override bool AbortMouseOperation()
		{
			switch (mouseOperation)
			{
				case MouseOperation.Dragging:
				case MouseOperation.Clicking:
					OnMouseOperationAborted(EventArgs.Empty);
					break;
			}

			mouseOperation = MouseOperation.None;
			return false;
		}

		public bool IsClicked 
		{ 
			get 
			{ 
				return MouseOperation == MouseOperation.Clicking; 
			}
			protected set
			{
				if (value)
				{
					mouseOperation = MouseOperation.Clicking;
				}
				else if (IsClicked)
				{
					mouseOperation = MouseOperation.None;
				}
			}
		}
	}
}
