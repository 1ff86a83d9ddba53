/*
 * Picks the control points of splines whose curve is already in the context's selection, in both
 * 2D and 3D, under the CurveControlPoint filter. GetSplinesToPick gathers those curves, either
 * directly or through the parent of a selected control point. PickCurveControlPoints then yields
 * the curve's control point object for every NURBS control point that the pick box hits and that
 * lies on the sketching plane, when a plane exists.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
	internal class CurveControlPointSelector : AbstractPickBoxSelector
	{
		public override ICollection<IEvaluation> Select2D(PickBoxInfo pickBoxInfo)
		{
			var ret = new Collections.LazyList<IEvaluation>();

			if (IsAllowed(pickBoxInfo.Filter, PickBoxFilter.CurveControlPoint))
			{
				ret.AddRange(PickCurveControlPoints(pickBoxInfo));
			}

			return ret.List;
		}

		public override ICollection<IEvaluation> Select3D(PickBoxInfo pickBoxInfo)
		{
			var ret = new Collections.LazyList<IEvaluation>();

			if (IsAllowed(pickBoxInfo.Filter, PickBoxFilter.CurveControlPoint))
			{
				ret.AddRange(PickCurveControlPoints(pickBoxInfo));
			}

			return ret.List;
		}

		/// <summary>
		/// An iterator: nothing is computed until AddRange in the caller enumerates it.
		/// </summary>
		private static IEnumerable<IEvaluation> PickCurveControlPoints(PickBoxInfo pickBoxInfo)
		{
			var context = pickBoxInfo.Context;
			var plane = context.SketchingPlane;
			foreach (var spline in GetSplinesToPick(context))
			{
				spline.Value.GetNurbsData(out _, out var controlPoints);
				for (var i = 0; i < controlPoints.Count; i++)
				{
					var controlPoint = controlPoints[i];
					if (PickBoxHelper.SelectPoint(pickBoxInfo, controlPoint.Position))
					{
						// A null sketching plane skips the plane test, so any hit control point is
						// yielded.
						if (plane == null || plane.ContainsPoint(controlPoint.Position))
						{
							// The loop index links the NURBS control point data to the sketch
							// curve's control point object of the same index.
							yield return spline.Key.GetControlPoint(i);
						}
					}
				}
			}
		}

		private static Dictionary<ISketchCurve, ISpline> GetSplinesToPick(IHasSelection context)
		{
			var foundSplines = new Dictionary<ISketchCurve, ISpline>();
			foreach (var evaluation in context.Selection)
			{
				var controlPoint = evaluation as ICurveControlPoint;
				// A selected control point stands in for its parent curve, so picking again while
				// a control point is selected stays on that curve.
				var curve = controlPoint == null ? evaluation as ISketchCurve : controlPoint.Parent;
				// Each curve is looked up once, even if several of its control points are
				// selected, and curves whose geometry is not a spline are dropped.
				if (curve != null && !foundSplines.ContainsKey(curve))
				{
					var spline = curve.TrimmedCurve.GetGeometry<ISpline>();
					if (spline != null)
					{
						foundSplines[curve] = spline;
					}
				}
			}

			return foundSplines;
		}
	}
}
