using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// An object of a window's tree of UI objects (handles, dimensions, text fields, problem
	/// areas...), under the window's <see cref="RootUIObject"/>. Each object keeps its parent and
	/// the children added to it; the tree renders from the root, and the focus for keyboard input
	/// is held at the top of the tree.
	/// </summary>
	public abstract class UIObject : Disposable, IClickInteractionHandler, IMouseHandler, ISelectable, ICustomRender, INotifyDisposed
	{
		protected readonly UIObject parent;
		private readonly bool isScreenSpace;
		private readonly List<UIObject> uiObjects = new List<UIObject>();
		private bool enabled = true;
		private UIObject focusedObject;

		protected UIObject(UIObject parent)
			: this(parent, false)
		{ }

		/// <summary>
		/// Only sets the parent: the caller adds the object to its parent with <see cref="Add"/>.
		/// </summary>
		protected UIObject(UIObject parent, bool isScreenSpace)
		{
			this.parent = parent;
			this.isScreenSpace = isScreenSpace;
		}

		#region Tree

		public UIObject Parent
		{
			get { return parent; }
		}

		/// <summary>
		/// The objects below this one. Composite objects add their own parts to the list they
		/// return, so that the parts take part in walks, hit tests and rendering.
		/// </summary>
		public virtual IList<UIObject> UIObjects
		{
			get { return uiObjects; }
		}

		public virtual IInteractionWindow Window
		{
			get { return parent == null ? null : parent.Window; }
		}

		/// <summary>
		/// The root of the tree this object hangs in, or null while it hangs in none.
		/// </summary>
		public RootUIObject RootUIObject
		{
			get
			{
				for (UIObject obj = this; obj != null; obj = obj.parent)
				{
					RootUIObject root = obj as RootUIObject;
					if (root != null)
						return root;
				}
				return null;
			}
		}

		/// <summary>
		/// Whether the object lies in screen space, so that it has no position in the model.
		/// </summary>
		public bool IsScreenSpace
		{
			get { return isScreenSpace; }
		}

		public void Add(UIObject uiObject)
		{
			if (!uiObjects.Contains(uiObject))
				uiObjects.Add(uiObject);
		}

		/// <summary>
		/// Takes the object out of this one's children; it is not disposed. A focus held by it or by
		/// an object below it is cleared.
		/// </summary>
		public void Remove(UIObject uiObject)
		{
			if (!uiObjects.Remove(uiObject))
				return;

			UIObject focused = FocusedObject;
			if (focused != null && uiObject.WalkObjects().Contains(focused))
				ClearFocus();
		}

		/// <summary>
		/// This object, then every object below it, depth first.
		/// </summary>
		public IEnumerable<UIObject> WalkObjects()
		{
			yield return this;
			foreach (UIObject child in UIObjects.ToArray())
			{
				foreach (UIObject obj in child.WalkObjects())
					yield return obj;
			}
		}

		/// <summary>
		/// The nearest object above this one that is a <typeparamref name="T"/>, or null.
		/// </summary>
		public T GetParent<T>() where T : class
		{
			for (UIObject obj = parent; obj != null; obj = obj.parent)
			{
				T found = obj as T;
				if (found != null)
					return found;
			}
			return null;
		}

		public T GetParentOrSelf<T>() where T : class
		{
			return this as T ?? GetParent<T>();
		}

		#endregion

		#region Focus

		private UIObject Top
		{
			get
			{
				UIObject obj = this;
				while (obj.parent != null)
					obj = obj.parent;
				return obj;
			}
		}

		/// <summary>
		/// The object of this tree that takes keyboard input, or null.
		/// </summary>
		public UIObject FocusedObject
		{
			get
			{
				UIObject focused = Top.focusedObject;
				return focused == null || focused.IsDisposed ? null : focused;
			}
		}

		public bool HasFocus
		{
			get { return FocusedObject == this; }
		}

		public virtual bool IsFocusable
		{
			get { return false; }
		}

		/// <summary>
		/// Gives the focus to the object (null takes it away); the object losing it and the object
		/// getting it are told through <see cref="ChangedFocus"/>.
		/// </summary>
		public void SetFocus(UIObject uiObject)
		{
			UIObject top = Top;
			UIObject previous = top.FocusedObject;
			if (previous == uiObject)
				return;

			top.focusedObject = uiObject;
			if (previous != null)
				previous.ChangedFocus(false);
			if (uiObject != null)
				uiObject.ChangedFocus(true);
		}

		public void ClearFocus()
		{
			SetFocus(null);
		}

		/// <summary>
		/// Moves the focus to the next enabled focusable object of the tree, in walk order, after
		/// the focused one; from the last it goes back to the first.
		/// </summary>
		public void AdvanceFocus()
		{
			List<UIObject> focusable = Top.WalkObjects().Where(obj => obj.IsFocusable && obj.IsEnabled && !obj.IsDisposed).ToList();
			if (focusable.Count == 0)
			{
				ClearFocus();
				return;
			}

			int index = focusable.IndexOf(FocusedObject);
			SetFocus(focusable[(index + 1) % focusable.Count]);
		}

		public virtual void ChangedFocus(bool gotFocus)
		{ }

		public virtual void ProcessKeyPress(object sender, KeyPressEventArgs e)
		{ }

		#endregion

		#region Rendering and hits

		public abstract bool Render(IGraphics render, double pixelSize, bool highLight);

		public abstract SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay);

		/// <summary>
		/// Whether the object is drawn in the given graphics.
		/// </summary>
		public virtual bool ShowInGraphics(IGraphics graphics)
		{
			return true;
		}

		/// <summary>
		/// Called for every object of the tree before a rendering pass.
		/// </summary>
		public virtual void InitializeLayoutData(IGraphics render)
		{ }

		/// <summary>
		/// Called for every object of the tree after a rendering pass.
		/// </summary>
		public virtual void DestroyLayoutData()
		{ }

		public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
		{
			return SelectionHit.Empty;
		}

		public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay)
		{
			SelectionHitList results = new SelectionHitList();
			SelectionHit hit = GetFirstHit(renderer, cursorRay);
			if (hit != null && !hit.IsEmpty)
				SelectionHitList.AddHit(ref results, hit);

			return results;
		}

		public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
		{
			return GetHitList(renderer, cursorRay);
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

		#endregion

		#region Interaction

		public virtual bool IsEnabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		public virtual IInteractionContext CurrentContext
		{
			get
			{
				IInteractionWindow window = Window;
				return window == null ? null : window.RootContext;
			}
		}

		public virtual bool UsesSnapManager
		{
			get { return true; }
		}

		/// <summary>
		/// The mouse operations the object takes.
		/// </summary>
		protected virtual MouseOperation SupportedMouseOperations
		{
			get { return MouseOperation.None; }
		}

		public abstract MouseOperation MouseOperation { get; }

		public bool IsDragging { get; protected set; }

		public bool IsClicked { get; protected set; }

		public abstract void MouseDown(ILine cursorRay);

		public abstract bool MouseMoved(ILine cursorRay);

		public abstract void EndDrag(ILine cursorRay);

		public abstract bool AbortMouseOperation();

		public virtual void GetDragThresholdParameters(ref int pixels, ref int milliseconds)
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

		public virtual void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{ }

		public virtual void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{ }

		public virtual void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{ }

		public virtual bool UpdateSelectionFirst
		{
			get { return false; }
		}

		/// <summary>
		/// Whether this object stands, in a rebuilt tree, for the given one.
		/// </summary>
		protected virtual bool IsSurvivorOf(UIObject other)
		{
			return false;
		}

		/// <summary>
		/// This object while it lives; once disposed, the live object of its tree that stands for
		/// it, or null.
		/// </summary>
		public IInteractionHandler GetSurvivor()
		{
			if (!IsDisposed)
				return this;

			RootUIObject root = RootUIObject;
			if (root == null)
				return null;

			return root.WalkObjects().FirstOrDefault(obj => obj != this && !obj.IsDisposed && obj.IsSurvivorOf(this));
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
		protected virtual void OnMouseOperationCompleted(EventArgs e)
		{
			if (MouseOperationCompleted != null) MouseOperationCompleted(this, e);
		}

		public event EventHandler MouseOperationAborted;
		protected void OnMouseOperationAborted(EventArgs e)
		{
			if (MouseOperationAborted != null) MouseOperationAborted(this, e);
		}

		#endregion

		#region Disposing

		public event EventHandler Disposed;
		protected virtual void OnDisposed(EventArgs e)
		{
			if (Disposed != null) Disposed(this, e);
		}

		/// <summary>
		/// Disposes the objects added below this one with it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (UIObject child in uiObjects.ToArray())
					child.Dispose();
				uiObjects.Clear();
			}

			base.Dispose(disposing);

			if (disposing)
				OnDisposed(EventArgs.Empty);
		}

		#endregion
	}
}
