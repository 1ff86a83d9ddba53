using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// The top of a window's tree of UI objects. It is no object to pick or drag itself: it holds
	/// the window, renders the objects below it and holds their focus.
	/// </summary>
	public class RootUIObject : UIObject
	{
		private readonly IInteractionWindow window;

		public RootUIObject(IInteractionWindow window)
			: base(null)
		{
			this.window = window;
		}

		public override IInteractionWindow Window
		{
			get { return window; }
		}

		/// <summary>
		/// Removes and disposes every object below the root; the focus goes with them.
		/// </summary>
		public void ClearAll()
		{
			ClearFocus();
			foreach (UIObject obj in UIObjects.ToArray())
			{
				Remove(obj);
				obj.Dispose();
			}
		}

		/// <summary>
		/// Renders every enabled object below the root, each in the graphics of its own context and
		/// only where it shows; the selected handle of the active tool is highlighted. The objects
		/// set up their layout data before the pass and drop it after.
		/// </summary>
		public override bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			List<UIObject> objects = WalkObjects().Where(obj => obj != this && obj.IsEnabled && !obj.IsDisposed).ToList();
			foreach (UIObject obj in objects)
				obj.InitializeLayoutData(render);

			bool rendered = false;
			try
			{
				IHandleSite site = window == null ? null : window.ActiveTool as IHandleSite;
				IInteractionHandler selected = site == null ? null : site.SelectedHandle;
				foreach (UIObject obj in objects)
				{
					IInteractionContext context = obj.CurrentContext;
					IGraphics graphics = context == null ? render : new TransformedGraphics(render, context);
					if (obj.ShowInGraphics(graphics))
						rendered |= obj.Render(graphics, graphics.PixelSize, highLight || obj == selected);
				}
			}
			finally
			{
				foreach (UIObject obj in objects)
					obj.DestroyLayoutData();
			}
			return rendered;
		}

		/// <summary>
		/// The root itself is never hit; the objects below it are.
		/// </summary>
		public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
		{
			return SelectionHit.Empty;
		}

		public override MouseOperation MouseOperation
		{
			get { return MouseOperation.None; }
		}

		public override void MouseDown(ILine cursorRay)
		{ }

		public override bool MouseMoved(ILine cursorRay)
		{
			return false;
		}

		public override void EndDrag(ILine cursorRay)
		{ }

		public override bool AbortMouseOperation()
		{
			return false;
		}
	}
}
