/*
 * Base for handles that add themselves to the active tool, cast to IHandleSite, when enabled and
 * remove themselves when disabled. They hit-test their own rendered geometry against the cursor
 * ray. GetFirstHit walks the polylines from GetRendering: it tests a one-point rendering as a
 * point and longer ones as polylines. The first match becomes a SelectionHit whose distance is the
 * projection parameter along the ray, and GetHitList wraps that single hit in a list.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.UserInterface
{
	public abstract class AbstractHandle : AbstractInteractionHandler, ISelectable
	{
		public AbstractHandle(IInteractionWindow window)
			: base(window)
		{ }

		public override bool IsEnabled
		{
			get { return base.IsEnabled; }
			set
			{
				// Returning early on an unchanged value stops the handle from being added to, or
				// removed from, the site twice.
				if (value == IsEnabled)
					return;

				base.IsEnabled = value;
				if (value)
				{
					((IHandleSite)Window.ActiveTool).AddHandle(this);
				}
				else
				{
					((IHandleSite)Window.ActiveTool).RemoveHandle(this);
				}
			}
		}

		protected virtual bool SuppressHandleSelection
		{
			get { return false; }
		}

		public virtual SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
		{
			if (SuppressHandleSelection)
				return SelectionHit.Empty;

			foreach (IList<Point3D> rendering in GetRendering(renderer, renderer.PixelSize))
			{
				if (rendering.Count == 1)
				{
					Point3D pointPos = rendering[0];
					if (CursorRay.IsSelectPoint(cursorRay, pointPos))
					{
						return new SelectionHit(this, pointPos, cursorRay.Ray.ProjectPoint(pointPos).Param);
					}
				}
				else
				{
					Point3D projected;
					if (CursorRay.IsSelectPolyline(cursorRay, rendering, out projected))
					{
						return new SelectionHit(this, projected, cursorRay.Ray.ProjectPoint(projected).Param);
					}
				}
			}

			return SelectionHit.Empty;
		}

		public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
		{
			return SelectionHit.Empty;
		}

		public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay)
		{
			SelectionHitList results = new SelectionHitList();
			if (SuppressHandleSelection)
				return results;

			SelectionHit hit = GetFirstHit(renderer, cursorRay);
			if (hit != null && !hit.IsEmpty)
				SelectionHitList.AddHit(ref results, hit);

			return results;
		}

		public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
		{
			return GetHitList(renderer, cursorRay);
		}
	}
}
