using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using System.Collections.Generic;
using System.Drawing;
using System;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// IndicatorHelper is a class used for drawing Indicators.
	/// </summary>
	public static class IndicatorHelper
	{
		#region Static Members

		static int rightAnglePixelSize = 12;
		static int anglePixelSize = 50;
		static int tangentPixelOffset = 7;
		static int tangentPixelLength = 20;
		static readonly Color indicatorColor = Color.FromArgb(200, Color.Green);
		static float perpendicularLineWidth = 1.5f;

		#endregion

		/// <summary>
		/// Draws a relationship.
		/// </summary>
		public static void DrawRelationship(IGraphics grahicsView, ICurveRelationship relationship)
		{
			if (relationship == null)
				return;

			if (relationship.FirstCurveEvaluation == null ||
				relationship.SecondCurveEvaluation == null)
				return;

			ISketchCurve curve1 = relationship.FirstCurve;
			if (curve1.IsDeleted || !relationship.FirstCurveEvaluation.IsValidFor(curve1.TrimmedCurve))
				return;
			// Clone against the current trimmed curve so the evaluation reflects the curve as it
			// is now, not as it was when the relationship was recorded.
			ITrimmedCurveEvaluation eval1 = relationship.FirstCurveEvaluation.Clone(curve1.TrimmedCurve);
			ISketchCurve curve2 = relationship.SecondCurve;
			if (curve2.IsDeleted || !relationship.SecondCurveEvaluation.IsValidFor(curve2.TrimmedCurve))
				return;
			ITrimmedCurveEvaluation eval2 = relationship.SecondCurveEvaluation.Clone(curve2.TrimmedCurve);

			// In the case of a point, adjust the evaluation if the indicator needs to be displayed 
			// at a different point on the curve (to keep the same tangent direction).
			ParamPoint point1 = eval1 as ParamPoint;
			ParamPoint point2 = eval2 as ParamPoint;
			if (point1 != null && point2 == null)
			{
				// Only one side is a plain point, so that point is moved to where the other
				// evaluation's point projects onto its curve; the marker then sits where the two
				// curves actually meet.
				eval1 = point1.Clone(curve1.TrimmedCurve.ProjectPointToCurve(eval2.Point).Param);
			}
			else if (point2 != null && point1 == null)
			{
				eval2 = point2.Clone(curve2.TrimmedCurve.ProjectPointToCurve(eval1.Point).Param);
			}

			// Tangent markers require the two evaluations to share a point and to be tangent
			// there; otherwise nothing is drawn.
			if (relationship.IsTangent)
			{
				// Check : Is it start end-point relationship
				if (eval1.Point != eval2.Point)
					return;

				// Check the possible tangency relationships between a number of cases.
				if(!eval1.IsTangentTo(eval2))
					return;

				// Only the first evaluation's tangent is passed; for tangent curves the second
				// tangent lies along the same line, so either gives the same marker.
				DrawVertexTangentIndicator(grahicsView, eval1.Point, eval1.Tangent);
			}
			else
			{
				// Check the possible perpendicularity relationships between a number of cases.
				if (!eval1.IsPerpendicularTo(eval2))
					return;

				// Check : Is it start or end-point relationship
				if (eval1.Point != eval2.Point)
					return;

				if (!eval1.IsPerpendicularTo(eval2))
					return;

				// The perpendicular marker also needs both trimmed curves so it can shrink to fit
				// short curves and turn toward each curve's interior.
				DrawVertexPerpendicularIndicator(grahicsView, curve1.TrimmedCurve, curve2.TrimmedCurve, eval1.Tangent,
					eval2.Tangent, eval1.Point);
			}
		}

		/// <summary>
		/// Draws a tangent indicator.
		/// </summary>
		public static void DrawVertexTangentIndicator(IGraphics graphics, Point3D point, Direction tangentDir)
		{
			if (graphics == null)
				return;

			// The lines are drawn in paper space.
			double pixelSize = graphics.GetPixelSize(point);
			// Pixel counts are scaled by the model size of one pixel at the point, so the marker
			// keeps a fixed screen size at any zoom. At 0.01 model units per pixel, the offset is
			// 0.07 and the half length is 0.1.
			double offset = tangentPixelOffset * pixelSize;
			double length = tangentPixelLength * 0.5 * pixelSize;

			// We select the side of the tangent along the side of the cross product.
			Direction side = Vector.Cross(tangentDir, graphics.ScreenDirZ).Direction;

			List<Point3D[]> list = new List<Point3D[]>();

			// We draw the indicator.
			for (int i = -1; i <= 1; i += 2)
			{
				// i takes only -1 and +1, which gives two parallel strokes, one on each side of
				// the curve along the screen-plane normal.
				Point3D org = point + i * offset * side;

				Point3D pt1 = org - length * tangentDir;
				Point3D pt2 = org + length * tangentDir;

				list.Add(new Point3D[] { pt1, pt2 });
			}

			graphics.DrawLines(list, LineAppearance.TangentIndicator);
		}

		/// <summary>
		/// Draws a perpendicular indicator.
		/// </summary>
		public static void DrawVertexPerpendicularIndicator(IGraphics graphicsView, ITrimmedCurve curve1,
			ITrimmedCurve curve2, Direction tangentDir1, Direction tangentDir2, Point3D commonPoint)
		{
			// The lines are drawn in paper space.
			double size = rightAnglePixelSize * graphicsView.GetPixelSize(commonPoint);
			// but we need to scale it down to model space
			// can't make it too big for a tiny curve though...
			double maxSize = 0.25 * Math.Min(curve1.Length, curve2.Length);
			// The marker size is the smaller of 12 pixels and a quarter of the shorter curve, so a
			// tiny segment is not covered. For curves of length 0.2 and 1.0, the cap is 0.05.
			size = Math.Min(size, maxSize);

			IList<Point3D[]> list = new List<Point3D[]>();

			Point3D m1 = commonPoint + size * tangentDir1;
			// If the point stepped along the tangent projects off the trimmed curve, the curve
			// extends the other way from the shared point. The direction is flipped so the square
			// sits over the curve itself.
			if( !curve1.ContainsPoint(curve1.ProjectPointToCurve(m1).Point) )
			{
				// reversed triangle
				tangentDir1 = -tangentDir1;
				m1 = commonPoint + size * tangentDir1;
			}

			Point3D m2 = commonPoint + size * tangentDir2;
			if( !curve2.ContainsPoint(curve2.ProjectPointToCurve(m2).Point))
			{
				// reversed triangle
				tangentDir2 = -tangentDir2;
				m2 = commonPoint + size * tangentDir2;
			}

			// Each corner runs from a point on one leg along the other leg's direction, so the two
			// strokes close the open square at m1 + m2 - commonPoint.
			Point3D p1 = m1 + size * tangentDir2;
			Point3D p2 = m2 + size * tangentDir1;
			list.Add(new Point3D[] { m1, p1 });
			list.Add(new Point3D[] { m2, p2 });

			graphicsView.DrawLines(list, perpendicularLineWidth, indicatorColor);
		}

		/// <summary>
		/// Draws an angle indicator.
		/// </summary>
		public static void DrawVertexAngleIndicator(IGraphics graphicsView, Numeric.IUnits units, ITrimmedCurve curve1,
			ITrimmedCurve curve2, Direction tangentDir1, Direction tangentDir2, Point3D commonPoint, Direction dirZ)
		{
			double angleSize;
			// This overload discards the computed size and the returned dimension information.
			DrawVertexAngleIndicator(graphicsView, units, curve1, curve2, tangentDir1, tangentDir2, commonPoint, dirZ, new TextDrawingOptions(true, false, false, true, false, 0), out angleSize);
		}

		/// <summary>
		/// Draws an angle indicator.
		/// </summary>
		public static DimensionInformation DrawVertexAngleIndicator(IGraphics graphicsView, OblaLio.Numeric.IUnits units, ITrimmedCurve curve1,
			ITrimmedCurve curve2, Direction tangentDir1, Direction tangentDir2, Point3D commonPoint, Direction dirZ, TextDrawingOptions options, out double angleSize)
		{
			// angleSize is assigned before any early return because an out parameter must be set
			// on every path.
			angleSize = 0.0;

			// Check that both tangent directions are valid.
			if (tangentDir1.IsZero || tangentDir2.IsZero)
				return null;

			// Check that both tangent directions are perpendicular to the screen direction.
			if (!Accuracy.LengthIsZero(Vector.Dot(tangentDir1, dirZ)) || !Accuracy.LengthIsZero(Vector.Dot(tangentDir2, dirZ)))
				return null;

			// The 50-pixel size is capped at a quarter of the shorter curve only when both curves
			// are supplied; with a null curve the pixel size is used unchanged.
			angleSize = anglePixelSize * graphicsView.GetPixelSize(commonPoint);
			if (curve1 != null && curve2 != null)
			{
				// we need to scale it down to model space
				// can't make it too big for a tiny curve though...
				double maxSize = 0.25 * Math.Min(curve1.Length, curve2.Length);
				angleSize = Math.Min(angleSize, maxSize);
			}

			// The lines are drawn in paper space.
			bool swapped = false;
			Direction sideDir = Vector.Cross(tangentDir1, tangentDir2).Direction;
			if (!sideDir.IsZero)
				swapped = Vector.Dot(sideDir, dirZ) > 0.0;
			Point3D tangentPt1 = commonPoint + angleSize * (!swapped ? tangentDir1 : tangentDir2);
			Point3D tangentPt2 = commonPoint + angleSize * (!swapped ? tangentDir2 : tangentDir1);
			Direction startDir = !swapped ? tangentDir1 : tangentDir2;
			double angle = AngleHelper.GetAngle(tangentDir1, tangentDir2);

			// Calculates the perpendicular on the start point.
			Direction dirP = Vector.Cross(startDir, dirZ).Direction;

			Point3D tangentPt;
			// Coincident end points or a zero perpendicular leave no arc to build, so the label
			// anchor falls back to the shared point.
			if ((tangentPt2 - tangentPt1).Direction.IsZero || dirP.IsZero)
			{
				tangentPt = commonPoint;
			}
			else
			{
				// Tangent arc between two points
				ITrimmedCurve arc = ArcFactory.CreateTangentArc(dirP, tangentPt1, tangentPt2);
				if (arc == null)
					tangentPt = tangentPt1;
				else
				{
					// Positions the tangent point for a circular arc
					if (arc.GetCurve<ICircle>() is ICircle circle)
						tangentPt = circle.Origin;
					else
						tangentPt = arc.MidPoint;
				}
			}
			// The sign of the triple product decides which tangent is passed first, so the arc
			// always sweeps the same rotational way about dirZ.
			if (Vector.Tripple(tangentDir1, tangentDir2, dirZ) <= 0.0)
				return LengthDimensionHelper.DrawArcAngleThreePointsImpl(graphicsView, units, angle, tangentPt, tangentDir1, angleSize, tangentDir2, angleSize, dirZ, DimensionAppearance.Length, options);
			else
				return LengthDimensionHelper.DrawArcAngleThreePointsImpl(graphicsView, units, angle, tangentPt, tangentDir2, angleSize, tangentDir1, angleSize, dirZ, DimensionAppearance.Length, options);
		}

		/// <summary>
		/// Draws the collection of angle indicators for the specified evaluations.
		/// </summary>
		public static void DrawVertexAngleIndicators(IGraphics graphicsView, OblaLio.Numeric.IUnits units,
			Direction dirZ, ICollection<ITrimmedCurveEvaluation> vertices)
		{
			if (vertices.Count == 0)
				return;

			// Only evaluations whose owning curve is a line take part; others are dropped before
			// the angles are sorted.
			var vertexArray = new List<ITrimmedCurveEvaluation>(Walk.Filter(vertices, eval => eval.TrimmedCurveOwner.IsGeometry<ILine>()));

			// The origin comes from the first member of the unfiltered collection, which assumes
			// every vertex shares one point.
			Point3D origin = CollectionHelper.GetFirstMember(vertices).Point;

			SortedDictionary<double, ITrimmedCurveEvaluation> angleDictionary = new SortedDictionary<double, ITrimmedCurveEvaluation>();

			// The unit circle about dirZ converts each tangent into a parameter, which acts as its
			// polar angle in the screen plane.
			ICircle projCurve = new Circle(origin, dirZ, 1.0);

			foreach (ITrimmedCurveEvaluation eval in vertexArray)
			{
				Direction tangentDir = eval.Tangent;
				// A curve that ends at the vertex has its tangent pointing into the vertex;
				// negating it makes every direction point away from the shared point.
				if (eval is EndPoint endPoint && !endPoint.IsStart)
					tangentDir = -tangentDir;

				// Projects tangents in the X/Y plane from the common point.
				ICurveEvaluation projEval1 = projCurve.ProjectPoint(origin + tangentDir);

				// Adds the evaluations in the dictionary based on the angle.
				angleDictionary[projEval1.Param] = eval;
			}

			// Keys come back in ascending order, so neighbouring entries are neighbouring
			// directions around the vertex. Tangents with equal angles overwrite each other in the
			// dictionary.
			var angleArray = new List<double>(angleDictionary.Keys);

			// Only consecutive pairs are joined; the gap between the last and the first direction
			// is never drawn.
			for (int i = 1; i < angleArray.Count; i++)
			{
				// Verifies that angles are not equal to 90 degrees. This is done to avoid the tangent corners.
				if (Accuracy.EqualAngles(angleArray[i] - angleArray[i - 1], Math.PI * 0.5))
					continue;

				Direction startdir = (projCurve.Evaluate(angleArray[i - 1]).Point - projCurve.Origin).Direction;
				Direction nextdir = (projCurve.Evaluate(angleArray[i]).Point - projCurve.Origin).Direction;

				DrawVertexAngleIndicator(graphicsView, units,
					angleDictionary[angleArray[i - 1]].TrimmedCurveOwner,
					angleDictionary[angleArray[i]].TrimmedCurveOwner, startdir, nextdir, projCurve.Origin, dirZ);
			}
		}
	}
}
