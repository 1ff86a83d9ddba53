/*
 * Offers an equal-radius snap while a circular curve is being drawn. The subclass builds the
 * circle under construction from the cursor, and the loop scans circles in the active sketches for
 * the radius nearest to its radius within the hit distance. The subclass hooks then build a curve
 * with that radius, a snap point and a tracking curve. One snap instance listing the matched
 * curves is yielded, or nothing if no circle qualifies.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UserInterface.Snap;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
	internal abstract class CircularCreationSnapRadiusProvider : ISnapProvider
	{
		private readonly IInteractionHandler handler;

		protected CircularCreationSnapRadiusProvider(IInteractionHandler handler)
		{
			this.handler = handler;
		}

		protected abstract ICircle GetCurve(Point3D cursorPoint);
		/// <summary>
		/// Lets subclasses exclude candidate circles; by default every circle is accepted.
		/// </summary>
		protected virtual bool CheckCircle(ICircle circle) { return true; }

		protected abstract ITrimmedCurve GetRadiusCurve(Point3D cursorPoint, double radius);
		protected abstract Point3D GetSnapPoint(Point3D cursorPoint, ITrimmedCurve newCurve);
		protected abstract ITrimmedCurve GetTrackCurve(Point3D snapPoint, ITrimmedCurve newCurve);

		public IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
		{
			var radiusCurve = GetCurve(cursorPoint);
			if (radiusCurve == null)
				yield break;
			var radius = radiusCurve.Radius;
			var origin = radiusCurve.Origin;
			double? offset = null, snapRadius = null;
			var trimmedCurves = new List<ITrimmedCurve>();
			var sketchCurves = new List<ISketchCurve>();
			foreach (var sketchCurve in handler.CurrentContext.CurvesInActiveSketches)
			{
				if (!sketchCurve.TrimmedCurve.IsGeometry<ICircle>())
					continue;
				var circle = sketchCurve.TrimmedCurve.GetCurve<ICircle>();
				if (circle == null || !CheckCircle(circle))
					continue;
				var currOffset = Math.Abs(radius - circle.Radius);
				if (currOffset > snapInfo.HitDistance)
					continue;
				// A strictly closer radius restarts the collection. For example, with a drawn
				// radius of 10, a hit distance of 0.5 and circles of 10.4 and 9.8, the 9.8 circle
				// (offset 0.2) replaces the 10.4 one (offset 0.4).
				if (!offset.HasValue || Accuracy.CompareLength(offset.Value, currOffset) == 1)
				{
					offset = currOffset;
					snapRadius = circle.Radius;
					trimmedCurves.Clear();
					sketchCurves.Clear();
				}
				// Only circles matching the best radius are listed.
				if (!Accuracy.EqualLengths(snapRadius.Value, circle.Radius))
					continue;
				// A circle sharing the drawn circle's origin can still set snapRadius above, but
				// it is not listed.
				if (circle.Origin == origin)
					continue;
				trimmedCurves.Add(sketchCurve.TrimmedCurve);
				sketchCurves.Add(sketchCurve);
			}
			if (snapRadius == null)
				yield break;
			var newCurve = GetRadiusCurve(cursorPoint, snapRadius.Value);
			if (newCurve == null)
				yield break;
			var newSnapPoint = GetSnapPoint(cursorPoint, newCurve);
			yield return new SimilarCurveSnapInstance(newSnapPoint,
				GetTrackCurve(newSnapPoint, newCurve), ((IHasPresentation)handler.CurrentContext).CurrentLayer.Color, trimmedCurves,
				false, Resources.SnapToEqualRadius, Category, DCMSnapConstraint.EqualRadius, sketchCurves);
		}

		public bool NeedsCurve
		{
			get { return false; }
		}

		public SnapCategory Category
		{
			get { return SnapCategory.SnapCurveParallel; }
		}

		public void Reset()
		{
		}

		public IInteractionContext CurrentContext
		{
			get { return handler.CurrentContext; }
		}
	}
}
