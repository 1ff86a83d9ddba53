/*
 * Base for drawing and picking transient geometry from polylines that subclasses supply, with none
 * supplied by default; subclasses must also provide cross-section curves for a plane. Picking
 * walks the selection polylines in order and returns the first hit, or null if none is hit. A
 * one-point polyline is tested as a point and longer ones as lines. Drawing renders each rendering
 * polyline with the line appearance, faded when dimmed, and first adds a selection-colored line
 * when the object is selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
	public abstract class TransientGeometryDrawMethodsBase
	{
		public abstract ICollection<ITrimmedCurve> GetCrossSectionCurves(IEvaluation evaluation, IPlane plane);

		protected virtual IEnumerable<Point3D[]> GetSelectionPolylines(IEvaluation subject, IPlane sectionPlane, double crossSize)
		{
			yield break;
		}

		protected virtual IEnumerable<Point3D[]> GetRenderingPolylines(IEvaluation subject, IPlane sectionPlane)
		{
			yield break;
		}

		/// <summary>
		/// Picks with the section plane the ray's view shows (none without a section) and that
		/// view's cross size.
		/// </summary>
		public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
		{
			// Only a CursorRay supplies a view; any other ray is picked with no section plane and
			// a cross size of 0.
			GraphicsScene scene = cursorRay is CursorRay ray ? ray.View : null;
			IPlane sectionPlane = null;
			double crossSize = 0;
			if (scene != null)
			{
				var site = (IHasSectionSiteReadOnly)scene.HostWindow;
				if (site.ShowSection)
					sectionPlane = site.SectionPlane;
				crossSize = scene.GetCrossSize();
			}
			return GetSelectionHit(subject, cursorRay, sectionPlane, crossSize);
		}

		public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay, IPlane sectionPlane, double crossSize)
		{
			foreach (Point3D[] polylines in this.GetSelectionPolylines(subject, sectionPlane, crossSize))
			{
				if (polylines.Length == 1)
				{
					if (CursorRay.IsSelectPoint(cursorRay, polylines[0]))
					{
						return new SelectionHit(subject, polylines[0], 0);
					}
				}
				else
				{
					Point3D point;
					if (CursorRay.IsSelectPolyline(cursorRay, polylines, out point))
					{
						// The cast requires the ray to implement IHasCurve. The hit keeps the
						// projected point's parameter and its distance from the ray.
						ICurveEvaluation curveEvaluation = ((IHasCurve)cursorRay.Ray).ProjectPoint(point);
						return new SelectionHit(subject, point, curveEvaluation.Param, (point - curveEvaluation.Point).Magnitude);
					}
				}
			}
			return null;
		}

		public virtual void Draw(DrawMethodsParams data)
		{
			LineAppearance la;
			if (data.IsDimmed)
			{
				// A new appearance is made so that lowering alpha to 50 leaves the one the
				// property returns unchanged.
				la = new LineAppearance(LineAppearance);
				la.SetColorAlpha(50);
			}
			else
			{
				la = LineAppearance;
			}
			IPlane sectionPlane = ((IHasSectionSiteReadOnly)data.Scene.HostWindow).ShowSection ? ((IHasSectionSiteReadOnly)data.Scene.HostWindow).SectionPlane : null;
			foreach (Point3D[] points in this.GetRenderingPolylines(data.Master, sectionPlane))
			{
				if (data.SelectionStyle.Type != SelectionType.None)
				{
					bool nextIsSecondary = (data.Scene.HostWindow.NextSelectionType & SelectionType.Secondary) != 0;
					float drawZOffset = data.SelectionStyle.IsHighlight ? -4 : -3;
					// Green marks a primary selection. Translucent blue is used when this
					// selection or the next selection type is secondary, and a highlight draws at
					// offset -4 instead of -3.
					Color color = (data.SelectionStyle.IsSecondary | nextIsSecondary) ? Color.FromArgb(150, Color.Blue) : Color.Green;
					data.Scene.DrawLine(points, drawZOffset, color, false);
				}
				data.Scene.DrawLine(points, la);
			}
		}

		public virtual LineAppearance LineAppearance
		{
			get
			{
				return LineAppearance.TransientLineAppearance;
			}
		}

		public virtual bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
		{
			return false;
		}

		public virtual bool RenderingIsClipped
		{
			get
			{
				return false;
			}
		}
	}
}
