/*
 * Click-capable form of the point-based handler. The ray-based StartClick and Click convert the
 * cursor ray through TryConvertCursorRay and pass the point to the point overloads; if conversion
 * fails, the event is dropped. Abort and IsClicked manage the Clicking state in the shared
 * mouseOperation field the same way as the ray-based click handler.
 */
using System;
using System.Windows.Forms;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	public abstract class AbstractPointClickInteractionHandler : AbstractPointInteractionHandler, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag
	{
		public AbstractPointClickInteractionHandler(IInteractionWindow window)
			: base(window)
		{ }

		public virtual void StartClick(Point3D cursorPoint)
		{ }

		public virtual void Click(Point3D cursorPoint)
		{ }

		public void StartClick(ILine cursorRay)
		{
			Point3D cursorPoint;
			if (TryConvertCursorRay(cursorRay, out cursorPoint))
			{
				StartClick(cursorPoint);
			}
		}

		public void Click(ILine cursorRay)
		{
			Point3D cursorPoint;
			if (TryConvertCursorRay(cursorRay, out cursorPoint))
			{
				Click(cursorPoint);
			}
		}

		public virtual bool DoubleClick(MouseEventArgs e)
		{
			return false;
		}

		public virtual bool TripleClick(MouseEventArgs e)
		{
			return false;
		}

		/// <summary>
		/// Raises the aborted event only for a drag or click in progress, then always resets the
		/// state to None.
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
