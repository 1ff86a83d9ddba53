/*
 * Base for handlers that work on 3D points rather than cursor rays. Each ray-based mouse method
 * converts the ray with the abstract TryConvertCursorRay and calls its point overload only when
 * conversion succeeds. MouseDown enters Dragging and raises DragStarted, and MouseMoved raises
 * Dragged unless clicking. EndDrag returns to None and raises the completed event, while
 * AbortMouseOperation returns to None and raises the aborted event. The window is held by id and
 * looked up on each access.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
	public abstract class AbstractPointInteractionHandler : IInteractionHandler, IDrag
	{
		private int windowId;
		/// <summary>
		/// Subclasses map a cursor ray to a point and return false when no point applies. Every
		/// ray-based entry point depends on this.
		/// </summary>
		protected abstract bool TryConvertCursorRay(ILine ray, out Point3D point);

		public AbstractPointInteractionHandler(IInteractionWindow window)
		{
			Argument.IsNotNull("window", window);
			windowId = window.Id;
		}

		public IInteractionWindow Window
		{
			get { return InteractionWindow.FindWindow(windowId); }
		}

		protected TInteractionContext GetActiveContext<TInteractionContext>()
			where TInteractionContext : class, IInteractionContext
		{
			IInteractionWindow window = Window;
			return window == null ? null : window.GetActiveContext<TInteractionContext>();
		}

		protected IUnits Units
		{
			get
			{
				IInteractionWindow window = Window;
				if (window == null)
					return null;

				return window.RootContext.Units;
			}
		}

		public bool IsActive
		{
			get
			{
				IInteractionWindow window = Window;
				// A null lookup means the window is gone, so the handler is inactive even when no
				// window is active.
				return window != null && InteractionWindow.ActiveWindow == window;
			}
		}

		public bool IsDragging
		{
			get { return mouseOperation == MouseOperation.Dragging; }
			set
			{
				if (value)
				{
					mouseOperation = MouseOperation.Dragging;
				}
				else if (IsDragging)
				{
					mouseOperation = MouseOperation.None;
				}
			}
		}

		/// <summary>
		/// Unlike the ray-based base, the drag starts on mouse down, so MouseMoved only raises
		/// Dragged.
		/// </summary>
		public virtual void MouseDown(Point3D cursorPoint)
		{
			IsDragging = true;
			OnDragStarted(EventArgs.Empty);
		}

		public virtual bool MouseMoved(Point3D cursorPoint)
		{
			if (MouseOperation != MouseOperation.Clicking)
			{
				OnDragged(DragEventArgs.Empty);
			}

			return false;
		}

		public virtual void EndDrag(Point3D cursorPoint)
		{
			IsDragging = false;
			OnMouseOperationCompleted(EventArgs.Empty);
		}

		private bool enabled;
		protected MouseOperation mouseOperation;

		public virtual bool IsEnabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}

		public void MouseDown(ILine cursorRay)
		{
			Point3D point;
			if (TryConvertCursorRay(cursorRay, out point))
				MouseDown(point);
		}

		public bool MouseMoved(ILine cursorRay)
		{
			Point3D point;
			// Returns false when the ray cannot be converted. Otherwise it returns the point
			// overload's result, which is false unless overridden.
			return TryConvertCursorRay(cursorRay, out point) && MouseMoved(point);
		}

		public void EndDrag(ILine cursorRay)
		{
			Point3D point;
			if (TryConvertCursorRay(cursorRay, out point))
				EndDrag(point);
		}

		/// <summary>
		/// Clears only a Dragging state; a Clicking state is left for subclasses to reset.
		/// </summary>
		public virtual bool AbortMouseOperation()
		{
			IsDragging = false;
			OnMouseOperationAborted(EventArgs.Empty);
			return false;
		}

		public virtual void GetDragThresholdParameters(ref int pixels, ref int milliseconds)
		{ }

		public virtual MouseOperation MouseOperation
		{
			get { return mouseOperation; }
		}

		public virtual ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize)
		{
			return EmptyCollection<Point3D[]>.Default;
		}

		public virtual ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize, out LineAppearance renderingType)
		{
			renderingType = LineAppearance.RubberbandLine;
			return GetRendering(render, pixelSize);
		}

		public virtual Box GetRenderingBoundBox(Matrix trans)
		{
			return Box.Empty;
		}

		public virtual IInteractionContext CurrentContext
		{
			// Dereferences Window directly, so the window must still resolve when this is read.
			get { return Window.RootContext; }
		}

		public IInteractionHandler GetSurvivor()
		{
			return null;
		}

		public virtual bool UsesSnapManager
		{
			get { return true; }
		}

		public event EventHandler DragStarted;
		protected void OnDragStarted(EventArgs e)
		{
			if (DragStarted != null) DragStarted(this, e);
		}

		public event DragEventHandler Dragged;
		protected void OnDragged(DragEventArgs e)
		{
			if (Dragged != null) Dragged(this, e);
		}

		public event EventHandler MouseOperationCompleted;
		protected void OnMouseOperationCompleted(EventArgs e)
		{
			if (MouseOperationCompleted != null) MouseOperationCompleted(this, e);
		}

		public event EventHandler MouseOperationAborted;
		protected void OnMouseOperationAborted(EventArgs e)
		{
			if (MouseOperationAborted != null) MouseOperationAborted(this, e);
		}
	}
}
