/*
 * Presents a rendering context's curves and polylines as sketch curves lying in the context's
 * plane. GetChildren keeps only items whose visibility overlaps the sketch's own visibility and
 * that carry no Clipped bit, projects each item onto the plane, and wraps it as a
 * RenderingSketchCurve with its colour and layer. Clip-edge curves and broken-out curves are
 * appended as well. Curves are projected through ProjectTrimmedCurve, which can retry spline
 * geometry locally and then simplifies the result.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;

namespace OblaLio.UserInterface
{
	internal class RenderingSketch : SketchFactory
	{
		private class InsaneProjectedCurveLogger
		{
			private IPlane plane;

			private Matrix toPlane;

			private Box uvBox;

			public static InsaneProjectedCurveLogger Create(IPlane plane, IEnumerable<IRenderingCurve> curves)
			{
				return null;
			}

			[Conditional("DEBUG")]
			private void LogInsaneCurve(ITrimmedCurve trimCurve)
			{
				try
				{
					if (trimCurve == null || uvBox.IsEmpty)
					{
						return;
					}
					foreach (Point3D point in Walk.Over(trimCurve.StartPoint, trimCurve.MidPoint, trimCurve.EndPoint))
					{
						Point3D planePoint = toPlane * point;
						if (!uvBox.Contains2D(planePoint))
						{
							break;
						}
					}
				}
				catch (Exception)
				{
				}
			}

			[Conditional("DEBUG")]
			public static void LogInsaneCurve(InsaneProjectedCurveLogger logger, ITrimmedCurve trimCurve)
			{
			}
		}

		private IRenderingContext context;

		private Visibility visibility;

		/// <summary>
		/// Stays null when the detail settings hold no line-style assignment for clip edges.
		/// </summary>
		private ILineStyle clipEdgesLineStyle;

		private Color clipEdgesColor;

		private ILayer clipEdgesLayer;

		/// <summary>
		/// Opt-in switch: when set, a spline whose general projection fails is retried by
		/// projecting its B-spline data.
		/// </summary>
		public static bool DoLocalProjection;

		public static bool DoAssert;

		public override IPlane Plane => context.Plane;

		protected internal RenderingSketch(IRenderingContext context, Visibility visibility)
		{
			this.context = context;
			this.visibility = visibility;
			clipEdgesColor = context.ClipEdgesColor;
			if (context.DetailSettings.TryGetLineStyleAssignment(context.ClipEdgesSetting, out LineStyleAssignmentPair assignment))
			{
				// The assignment's id is read as a system line style, and that style's default is
				// used for clip edges.
				SystemLineStyleId systemLineStyleId = (SystemLineStyleId)assignment.GetLineStyleId();
				clipEdgesLineStyle = LineStyle.GetDefaultStyle(systemLineStyleId.Type);
			}
			clipEdgesLayer = context.PostProcessingLayer;
		}

		public static ICollection<ITrimmedCurve> TrimmedCurvesFromRenderingCurves(IEnumerable<IRenderingCurve> renderCurves)
		{
			// Null input and null curves are skipped, so the result holds only real curves.
			LazyList<ITrimmedCurve> lazyList = default(LazyList<ITrimmedCurve>);
			if (renderCurves != null)
			{
				foreach (IRenderingCurve renderCurve in renderCurves)
				{
					if (renderCurve != null)
					{
						ITrimmedCurve curve = renderCurve.Curve;
						if (curve != null)
						{
							lazyList.Add(curve);
						}
					}
				}
			}
			return lazyList.List;
		}

		private static ITrimmedCurve ProjectTrimmedCurve(ITrimmedCurve tcurve, IPlane plane)
		{
			while (true)
			{
				ITrimmedCurve projected = ProjectionHelper.ProjectTrimmedCurve(tcurve, plane);
				// The retry is skipped when the samples at 31% and 82% of the curve land on the
				// same plane point, as they would for a curve seen end-on.
				if (projected == null && DoLocalProjection && tcurve.IsGeometry<ISpline>() && plane.ProjectPoint(tcurve.EvalProportion(0.31).Point).Point != plane.ProjectPoint(tcurve.EvalProportion(0.82).Point).Point)
				{
					try
					{
						ISpline curve = tcurve.GetCurve<ISpline>();
						if (curve != null)
						{
							Geometry.BSplineData bSplineData = curve.GetBSplineData();
							if (bSplineData != null)
							{
								Geometry.BSplineData projectedData = bSplineData.TryProjectToPlane(plane);
								if (projectedData != null)
								{
									// The projected spline is trimmed to the source curve's
									// interval.
									projected = TrimmedCurve.Create(SplineCurve.Create(projectedData), tcurve.Interval);
								}
							}
						}
					}
					catch (Exception)
					{
						// Any failure in the local retry leaves the curve unprojected, and the
						// caller then drops it.
						projected = null;
					}
				}
				// A modeler-curve result that can be simplified is replaced by the simpler spline
				// over the interval the simplification returns.
				if (projected != null && projected.IsGeometry<IModelerCurve>() && SplineCurve.MichaelPseudoSimplify(projected, out ISpline simplified, out Interval interval))
				{
					projected = new TrimmedCurve(simplified, interval);
				}
				return projected;
			}
		}

		public override IList<TChild> GetChildren<TChild>()
		{
			while (true)
			{
				InsaneProjectedCurveLogger logger = InsaneProjectedCurveLogger.Create(context.Plane, context.Curves);
				List<TChild> list = new List<TChild>();
				foreach (IRenderingCurve renderingCurve in context.Curves)
				{
					// A curve must share at least one visibility bit with the sketch and carry no
					// Clipped bit.
					if ((renderingCurve.Visibility & visibility) != 0 && (renderingCurve.Visibility & Visibility.Clipped) == 0)
					{
						ITrimmedCurve tcurve = ProjectTrimmedCurve(renderingCurve.Curve, context.Plane);
						// Curves that fail to project are left out of the sketch.
						if (tcurve == null)
						{
							if (DoAssert)
							{
								InsaneProjectedCurveLogger.LogInsaneCurve(logger, renderingCurve.Curve);
							}
						}
						else if (new RenderingSketchCurve(tcurve, renderingCurve.Color, renderingCurve.Layer) is TChild curveChild)
						{
							list.Add(curveChild);
						}
					}
				}
				// Clip-edge curves appear only in a sketch that includes the Clipped visibility,
				// using the clip colour, layer and line style read in the constructor.
				if ((visibility & Visibility.Clipped) != 0)
				{
					foreach (ITrimmedCurve partialClippingCurve in context.PartialClippingCurves)
					{
						if (new RenderingSketchCurve(partialClippingCurve, clipEdgesColor, clipEdgesLayer, clipEdgesLineStyle) is TChild clipChild)
						{
							list.Add(clipChild);
						}
					}
				}
				// Broken-out clipping curves are always added, drawn in black with no layer.
				foreach (ITrimmedCurve brokenOutClippingCurve in context.BrokenOutClippingCurves)
				{
					if (new RenderingSketchCurve(brokenOutClippingCurve, Color.Black, null) is TChild brokenOutChild)
					{
						list.Add(brokenOutChild);
					}
				}
				foreach (IRenderingPoly polyline in context.Polylines)
				{
					if ((polyline.Visibility & visibility) == 0 || (polyline.Visibility & Visibility.Clipped) != 0)
					{
						continue;
					}
					IPlane plane = context.Plane;
					// Each polyline vertex is dropped straight onto the plane.
					Point3D[] points = Array.ConvertAll(polyline.Poly, (Point3D point) => plane.ProjectPoint(point).Point);
					if ((polyline.Visibility & Visibility.Clipped) == 0)
					{
						// A smooth cubic spline through the projected points is preferred; when
						// none can be made, straight segments are used instead.
						ISpline spline = SplineCurve.InterpolateCubic(points);
						if (spline != null)
						{
							if (new RenderingSketchCurve(TrimmedCurve.Create(spline), polyline.Color, polyline.Layer) is TChild splineChild)
							{
								list.Add(splineChild);
							}
							continue;
						}
					}
					// Fewer than two points give no segment.
					if (points.Length <= 1)
					{
						continue;
					}
					for (int i = 0; i < points.Length - 1; i++)
					{
						// Point pairs that do not form a valid line, such as repeated points, are
						// skipped.
						if (LineSegment.IsValidLine(points[i], points[i + 1]) && new RenderingSketchCurve(new LineSegment(points[i], points[i + 1]), polyline.Color, polyline.Layer) is TChild segmentChild)
						{
							list.Add(segmentChild);
						}
					}
				}
				return list;
			}
		}

		static RenderingSketch()
		{
		}
	}
}
