/*
 * Draws a pickable direction arrow along a given line for an edge, and when that edge is an
 * IBlockEdge also draws its size-bias direction labels. Construction registers the handle with its
 * root object unless that root is null, as it is in Clone, so a clone starts unattached. Hit
 * testing and rendering read the same line, so the drawn axis and the pickable segment share its
 * origin and direction. The handle reacts to hover only, and its mouse callbacks do nothing.
 */
using System;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using Keys = System.Windows.Forms.Keys;

namespace OblaLio.UserInterface
{
	internal class AmiSizeBiasDirectionHandle : UIObject, ICloneable<AmiSizeBiasDirectionHandle>

	{
		protected RootUIObject rootObject;

		private readonly IEvaluation edge;
		private ILine line;

		private const int cylinderLength = 20;
		private const int coneLength = 15;

		private bool selected;

		public AmiSizeBiasDirectionHandle(RootUIObject rootObject, IEvaluation edge, ILine line, bool selected)
			: base(rootObject, false)
		{
			this.rootObject = rootObject;
			this.edge = edge;

			this.line = line;
			this.selected = selected;

			if (rootObject != null)
				rootObject.Add(this);
		}

		public void Reset()
		{
			// Reset disposes the whole root object, not just this handle; the check stops a second
			// call from disposing it again.
			if (rootObject.IsDisposed) return;
			rootObject.Dispose();
		}


		#region UIObject Overrides

		public override IInteractionContext CurrentContext
		{
			get
			{
				// With no active tool the handle's own context is used; otherwise the tool must
				// implement IHasCurrentContext or the cast throws.
				if (Window.ActiveTool == null) return base.CurrentContext;

				// otherwise use the tool's current context (likely the cursor's current context)
				return ((IHasCurrentContext)Window.ActiveTool).CurrentContext ?? base.CurrentContext;
			}
		}


		public bool Selected
		{
			get { return selected; }
			set { selected = value; }
		}

		public IEvaluation Edge
		{
			get { return edge; }
		}

		public Direction Direction
		{
			get { return line.Direction; }
		}

		public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
		{
			for (; ; )
			{
				Point3D start = line.Origin;
				// The hit segment is 35 pixels long on screen at any zoom: at a pixel size of 0.1
				// model units it runs 3.5 units from the origin.
				Point3D end = line.Origin + 35 * graphics.PixelSize * line.Direction;
				Point3D pt;
				if (CursorRay.IsSelectPolyline(cursorRay, new[] { start, end }, out pt))
				{
					return new SelectionHit(this, pt, cursorRay.Ray);
				}

				return SelectionHit.Empty;
			}
		}

		public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
		{
			for (; ; )
			{
				SelectionStyle selectionStyle;
				// Prehighlight wins over selection, so a selected handle under the cursor shows as
				// prehighlighted.
				if (highLight)
				{
					selectionStyle = SelectionStyle.Prehighlight;
				}
				else
				{
					selectionStyle = selected ? SelectionStyle.Primary : SelectionStyle.None;
				}

				CoordinateSystemAxisDrawMethods.DrawAxis(graphics, AxisId.Y, line.Origin, line.Direction, cylinderLength, coneLength, selectionStyle);

				GraphicsScene scene = (GraphicsScene)graphics.OriginalScene;
				if (edge is IBlockEdge)
				{
					IBlockEdge blockedge = edge as IBlockEdge;
					scene.DrawSizeBiasDirLabels(blockedge);
				}

				return true;
			}
		}

		public override bool AbortMouseOperation() => false;

		#endregion UIObject Overrides

		#region IMouseHandler Implementation

		public override MouseOperation MouseOperation => MouseOperation.Hover;

		public override void MouseDown(ILine cursorRay)
		{
		}

		public override bool MouseMoved(ILine cursorRay) => false;

		public override void EndDrag(ILine cursorRay)
		{
		}

		#endregion IMouseHandler Implementation


		#region ICloneable<AmiSizeBiasDirectionHandle> Members

		public AmiSizeBiasDirectionHandle Clone()
		{
			return new AmiSizeBiasDirectionHandle(null, edge, line, selected);
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		#endregion ICloneable<AmiSizeBiasDirectionHandle> Members

	}
}
