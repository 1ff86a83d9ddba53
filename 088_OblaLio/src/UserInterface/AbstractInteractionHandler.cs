/*
 * Shared base for interaction handlers. It keeps only the window's id and looks the window up on
 * each access, so every window-dependent member follows what InteractionWindow.FindWindow
 * currently returns. The protected mouseOperation field holds None, Dragging or Clicking. A mouse
 * move while not clicking enters Dragging and raises DragStarted, then Dragged. EndDrag and
 * AbortMouseOperation return to None and raise the completed or aborted event. Rendering, bounds
 * and snapping default to an empty collection, an empty box and true, for subclasses to override.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
	public abstract class AbstractInteractionHandler : IInteractionHandler, IDrag, IHasIsActive
	{
		/// <summary>
		/// Stored as an id rather than a reference. Window resolves it on each read, and
		/// GetActiveContext and Units return null when the lookup fails.
		/// </summary>
		private readonly int windowId;

		public AbstractInteractionHandler(IInteractionWindow window)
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
				// Requires a non-null active window, so a handler whose own window lookup fails
				// never counts as active.
				return InteractionWindow.ActiveWindow != null
						&& InteractionWindow.ActiveWindow == Window;
			}
		}

		public bool IsDragging
		{
			get { return mouseOperation == MouseOperation.Dragging; }
			set
			{
				// Setting false clears only a Dragging state, so a Clicking state set by a
				// subclass is left in place.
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

		public virtual void MouseDown(ILine cursorRay)
		{ }

		public virtual bool MouseMoved(ILine cursorRay)
		{
			// Every move outside Clicking raises DragStarted again, not only the first one,
			// followed by Dragged with empty arguments.
			if (MouseOperation != MouseOperation.Clicking)
			{
				IsDragging = true;
				OnDragStarted(EventArgs.Empty);
				OnDragged(DragEventArgs.Empty);
			}

			return false;
		}

		public virtual void EndDrag(ILine cursorRay)
		{
			IsDragging = false;
			OnMouseOperationCompleted(EventArgs.Empty);
		}

		public virtual void GetDragThresholdParameters(ref int pixels, ref int milliseconds)
		{ }

		public virtual bool AbortMouseOperation()
		{
			IsDragging = false;
			OnMouseOperationAborted(EventArgs.Empty);
			return false;
		}

		public virtual MouseOperation MouseOperation
		{
			get { return mouseOperation; }
		}

		public virtual ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize)
		{
			return EmptyCollection<Point3D[]>.Default;
		}

		/// <summary>
		/// Reports the rubber-band appearance and delegates to the two-argument overload, so a
		/// subclass can override just that one.
		/// </summary>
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
			get { return Window.RootContext; }
		}

		/// <summary>
		/// The window's root context (the boundary-condition tools read its selection).
		/// </summary>
		protected IRootContext RootContext
		{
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
