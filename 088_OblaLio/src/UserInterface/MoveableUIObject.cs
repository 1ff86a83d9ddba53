using System;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// A UI object that the mouse drags: the cursor ray is turned into a point at the press and at
	/// each move, and the object is moved from the press point to the current point.
	/// </summary>
	public abstract class MoveableUIObject : UIObject
	{
		private Point3D? startPoint;

		protected MoveableUIObject(UIObject parent)
			: base(parent)
		{ }

		/// <summary>
		/// Turns a cursor ray into the point the object is dragged to; without a way to do so the
		/// object does not move.
		/// </summary>
		protected virtual bool TryConvertCursorRay(ILine ray, out Point3D point)
		{
			return TryGetHelper.Failed(out point);
		}

		/// <summary>
		/// Moves the object for a drag from <paramref name="startPoint"/> to
		/// <paramref name="dragPoint"/>; <paramref name="complete"/> is true for the last move.
		/// </summary>
		protected virtual void Move(Point3D startPoint, Point3D dragPoint, bool complete)
		{ }

		public override MouseOperation MouseOperation
		{
			get { return IsDragging ? MouseOperation.Drag : MouseOperation.None; }
		}

		public override void MouseDown(ILine cursorRay)
		{
			Point3D point;
			startPoint = TryConvertCursorRay(cursorRay, out point) ? point : (Point3D?)null;
		}

		public override bool MouseMoved(ILine cursorRay)
		{
			Point3D point;
			if (startPoint == null || !TryConvertCursorRay(cursorRay, out point))
				return false;

			if (!IsDragging)
			{
				IsDragging = true;
				OnDragStarted(EventArgs.Empty);
			}
			Move(startPoint.Value, point, false);
			OnDragged(DragEventArgs.Empty);
			return false;
		}

		public override void EndDrag(ILine cursorRay)
		{
			Point3D point;
			if (startPoint != null && TryConvertCursorRay(cursorRay, out point))
				Move(startPoint.Value, point, true);

			startPoint = null;
			IsDragging = false;
			OnMouseOperationCompleted(EventArgs.Empty);
		}

		public override bool AbortMouseOperation()
		{
			bool running = IsDragging;
			startPoint = null;
			IsDragging = false;
			if (running)
				OnMouseOperationAborted(EventArgs.Empty);
			return running;
		}
	}
}
