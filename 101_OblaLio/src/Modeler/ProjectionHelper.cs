using System;
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
	public static class ProjectionHelper
	{
		private const int MaxPointsForCurveFit = 50;

		//For performance analysis.
		internal static bool debugQuickExit;

		/// <summary>Projects a trimmed curve onto a plane.</summary>
		/// <param name="trimCurve">The trimmed curve to project.</param>
		/// <param name="plane">The Plane to project onto.</param>
		/// <returns>Returns the projected trimmed curve.</returns>
		public static ITrimmedCurve ProjectTrimmedCurve(ITrimmedCurve trimCurve, IPlane plane)
		{
			if (trimCurve == null || plane == null)
				return null;

			if (trimCurve is TransformedEdge transEdge)
				return ProjectTransformedEdge(transEdge, plane);

			ITrimmedCurve projTCurve;
			var curve = trimCurve.Curve;
			var interval = trimCurve.Interval;
			// Special case, if the cylinder axis is parallel to the projection, the answer is easy.
			var frame = curve as IHasFrame;
			// A curve with a frame whose Z axis is parallel to the plane normal already lies in a
			// plane parallel to the target. Translating its origin onto the plane is then the
			// whole projection.
			if (frame != null && frame.DirZ.IsParallelTo(plane.DirZ))
			{
				var tran = Matrix.CreateTranslation(plane.ProjectPoint(frame.Origin).Point - frame.Origin);
				return TrimmedCurve.Create(trimCurve, tran);
			}
			if (curve.TryProjectTrimmedCurve(interval, plane, out projTCurve))
				return projTCurve;
			if (TryProjectAsPlanarEdge(trimCurve, plane, out projTCurve))
				return projTCurve;
			if (trimCurve is IEdge iEdge && TrimmedCurve.GetCurveType(trimCurve) == CurveType.Spline &&
				TryProjectCylindricalEdgeSplineCurveAsArc(iEdge, plane, out projTCurve))
				return projTCurve;
			projTCurve = DefaultModeler.Modeler.ProjectTrimmedCurve(trimCurve, plane);
			// Only edges whose modeler result comes out as a spline are passed to simplification,
			// in case the spline is really a line or an arc.
			if (trimCurve is IEdge && projTCurve != null && TrimmedCurve.GetCurveType(projTCurve) == CurveType.Spline &&
				CurveSimplifyHelper.TrySimplifyGeometry(projTCurve, out var simp, out var type))
				projTCurve = simp; // e.g. DEV-24731
			return projTCurve;
		}

		private static ITrimmedCurve ProjectTransformedEdge(TransformedEdge transEdge, IPlane plane)
		{
			if (transEdge != null)
			{
				// The plane is moved into the master edge's space so the master can be projected
				// there. The result is then carried back by the edge transform.
				var tPlane = plane.CreateTransformedCopy(transEdge.Transform.Inverse);
				var tCurve = ProjectTrimmedCurve(transEdge.Master, tPlane);
				if (tCurve != null)
					return TrimmedCurve.Create(tCurve, transEdge.Transform);
			}
			return null;
		}

		/// <summary>Projects a trimmed curve onto a plane, returning a collection of sub-curves if appropriate.
		/// This function calls the ProjectTrimmedCurve function to make one attempt at projection, and then
		/// checks the result of that projection to see if the curve can be subdivided into sub-curves for
		/// re-projection.</summary>
		/// <param name="curve">The curve to project.</param>
		/// <param name="plane">The plane to project onto.</param>
		/// <returns>Returns a collection of trimmed curves that represent the projection of the input curve.</returns>
		public static ICollection<ITrimmedCurve> ProjectTrimmedCurveWithCheck(ITrimmedCurve curve, IPlane plane)
		{
			var projCurve = ProjectTrimmedCurve(curve, plane);
			// Sub-curves are projected one by one only when the curve as a whole cannot be
			// projected. Sub-curves that fail to project are dropped from the result.
			if (projCurve == null && curve.SubCurves.Count > 0)
			{
				var newProjCurves = new List<ITrimmedCurve>();

				foreach (var sc in curve.SubCurves)
				{
					projCurve = ProjectTrimmedCurve(sc, plane);
					// A projection below the minimum UI size is replaced by a point at its
					// bounding box center. The midpoint is used instead when the box is empty.
					if (TrimmedCurve.IsBelowMinimumUISize(projCurve))
					{
						var projBoundingBox = projCurve.GetBoundingBox(Matrix.Identity);
						projCurve = TrimmedCurve.Create(new PointGeometryCurve(projBoundingBox.IsEmpty ? projCurve.MidPoint : projBoundingBox.Center));
					}
					if (projCurve != null)
						newProjCurves.Add(projCurve);
				}

				return newProjCurves;
			}
			else if (projCurve == null)
				return new List<ITrimmedCurve>();

			// DEV-110793 - DO NOT isolate individual segments of the projected curve due to
			// a corner/vertex being visible or profile index seams on nurbs causing errors
			if (TrimmedCurve.IsBelowMinimumUISize(projCurve))
			{
				var projBoundingBox = projCurve.GetBoundingBox(Matrix.Identity);
				projCurve = TrimmedCurve.Create(new PointGeometryCurve(projBoundingBox.IsEmpty ? projCurve.MidPoint : projBoundingBox.Center));
			}
			return OblaLio.Collections.CollectionHelper.Create(projCurve);
		}

		/// <summary> Projects a trimmed curve onto a plane.</summary>
		/// <param name="trimCurve">The trimmed curve to project.</param>
		/// <param name="plane">The Plane to project onto.</param>
		/// <param name="projTCurve">The projected curve.</param>
		/// <param name="analyticOnly">When true, fails if there is no analytic curve representation of the projection.</param>
		/// <param name="numericalFit">
		/// If TRUE and if the projected curve is a spline, an arc is fitted numerically to the curve.
		/// </param>
		/// <returns>TRUE if projection possible, FALSE otherwise.</returns>
		public static bool TryProjectTrimmedCurveAsAnalytic(ITrimmedCurve trimCurve, IPlane plane,
			out ITrimmedCurve projTCurve, bool analyticOnly, bool numericalFit)
		{
			if (trimCurve == null || plane == null)
				return TryGetHelper.Failed(out projTCurve);
			try
			{
				if (trimCurve is TransformedEdge transEdge)
					return TryProjectTransformedEdgeAsAnalytic(transEdge, plane, out projTCurve, analyticOnly, numericalFit);

				var curve = trimCurve.Curve;
				var interval = trimCurve.Interval;
				// Special case, if the cylinder axis is parallel to the projection, the answer is easy.
				if (curve is IHasFrame frame && frame.DirZ.IsParallelTo(plane.DirZ))
				{
					var tran = Matrix.CreateTranslation(plane.ProjectPoint(frame.Origin).Point - frame.Origin);
					projTCurve = TrimmedCurve.Create(trimCurve, tran);
					return true;
				}

				if (curve.TryProjectTrimmedCurve(interval, plane, out projTCurve))
					return true;

				IList<Point3D> fitPoints = null;
				IList<Point3D> rangePoints = null;


				if (TryProjectAsPlanarEdge(trimCurve, plane, out projTCurve))
					return true;

				if (TrimmedCurve.GetCurveType(trimCurve) == CurveType.Spline)
				{
					// TryNumericalCurveAsArc
					if (TryProjectSplineCurveAsArc(trimCurve, plane, numericalFit, ref fitPoints, ref rangePoints, out projTCurve))
						return true;

					// TryNumericalCurveAsLine
					if (TryProjectNumericalCurveAsLine(trimCurve, plane, ref fitPoints, ref rangePoints, out projTCurve))
						return true;
				}
				else
				{
					// modeler curve projection.    DEV-100899
					projTCurve = DefaultModeler.Modeler.ProjectTrimmedCurve(trimCurve, plane);
					if (projTCurve != null)
						return true;
				}
				// In analytic-only mode no modeler projection is tried. A spline that fits neither
				// an arc nor a line then fails.
				if (analyticOnly)
					return TryGetHelper.Failed(out projTCurve);
				// when the arc finding fails, last resort generate line segment.
				projTCurve = DefaultModeler.Modeler.ProjectTrimmedCurve(trimCurve, plane);
				return projTCurve != null;
			}
			catch (Exception)
			{
				return TryGetHelper.Failed(out projTCurve);
			}
		}

		private static bool TryProjectTransformedEdgeAsAnalytic(TransformedEdge transEdge, IPlane plane,
			out ITrimmedCurve projTCurve, bool analyticOnly, bool numericalFit)
		{
			if (transEdge == null)
				return TryGetHelper.Failed(out projTCurve);
			var master = transEdge.Master;
			var transf = transEdge.Transform;
			var tPlane = plane.CreateTransformedCopy(transf.Inverse);
			ITrimmedCurve tCurve;
			if (TryProjectTrimmedCurveAsAnalytic(master, tPlane, out tCurve, analyticOnly, numericalFit))
			{
				projTCurve = TrimmedCurve.Create(tCurve, transf);
				return true;
			}
			return TryGetHelper.Failed(out projTCurve);
		}

		private static bool TryProjectSplineCurveAsArc(ITrimmedCurve trimCurve, IPlane plane, bool numericalFit, ref IList<Point3D> fitPoints, ref IList<Point3D> rangePoints, out ITrimmedCurve arc)
		{
			//Special case:  First check cylindrical faces to see if the parent is an
			//arc on a cylinder, then project the edge curve to produce a better circle.
			if (trimCurve is IEdge iEdge)
			{
				// new version
				if (TryProjectCylindricalEdgeSplineCurveAsArc(iEdge, plane, out arc))
					return true; //new one works, use it! if not, continue the least squares way
				// old version
				if (TryProjectCylindricalEdgeSplineCurveAsArc(iEdge, plane, ref fitPoints, ref rangePoints, out arc))
					return true;
			}
			if (numericalFit && TryNumericalCurveAsArc(
				trimCurve, plane, ref fitPoints, ref rangePoints, out arc))
				return true;
			return TryGetHelper.Failed(out arc);
		}

		/** Fit a line by least-squares to produce a better result. */
		static bool TryProjectNumericalCurveAsLine(ITrimmedCurve trimCurve, IPlane plane, 
			ref IList<Point3D> fitPoints, ref IList<Point3D> rangePoints, out ITrimmedCurve lineSeg)
		{
			try
			{
				GetPolylineForLeastSquares(trimCurve, true, ref fitPoints, false, ref rangePoints);
				if (fitPoints.Count < 2)
					return TryGetHelper.Failed(out lineSeg);

				// Check that endpoints and midpoint are all along the same tangent direction.
				// This is likely to be a false curve if they are not.  DEV-73098
				if (fitPoints.Count >= 3)
				{
					var testDir = (fitPoints[fitPoints.Count - 1] - fitPoints[0]).RemoveComponent(plane.DirZ).Direction;
					if (!testDir.IsZero)
					{
						var testDir2 = (fitPoints[fitPoints.Count / 2] - fitPoints[0]).RemoveComponent(plane.DirZ).Direction;
						// The angle tolerance is widened a hundred times, so only a clearly bent
						// chord-to-midpoint direction rejects the line.
						if (!testDir2.IsZero && !testDir.IsParallelTo(testDir2, 100 * Accuracy.AngleAccuracy))
							return TryGetHelper.Failed(out lineSeg);
					}
				}

				//Points must be projected on to the target plane.
				var maxPoints = Math.Min(fitPoints.Count, MaxPointsForCurveFit);
				var uvData = new double[maxPoints, 2];
				GetUVValues(fitPoints[0], plane, out uvData[0, 0], out uvData[0, 1]);
				GetUVValues(fitPoints[fitPoints.Count - 1], plane, out uvData[maxPoints - 1, 0], out uvData[maxPoints - 1, 1]);
				if (fitPoints.Count <= maxPoints)
				{
					for (int i = 1; i < maxPoints - 1; i++)
						GetUVValues(fitPoints[i], plane, out uvData[i, 0], out uvData[i, 1]);
				}
				else
				{
					// When there are more fit points than the cap, the inner slots take evenly
					// strided samples. For example, 120 points and a cap of 50 give a stride of
					// 2.4, so slot 10 reads index 24. The first and last slots always hold the
					// true end points.
					var maxPointsReciprocal = (double)fitPoints.Count / (double)maxPoints;
					for (int i = 1; i < maxPoints - 1; i++)
					{
						var index = (int)Math.Floor(maxPointsReciprocal * i);
						GetUVValues(fitPoints[index], plane, out uvData[i, 0], out uvData[i, 1]);
					}
				}

				//Least squares algorithm produces a line
				double[] UV;
				double[] dir;
				if (!LeastSquares.LeastSquaresLine(maxPoints, 2, uvData, out UV, out dir))
					return TryGetHelper.Failed(out lineSeg);

				var point = new Point3D(UV[0], UV[1], 0);
				var direction = new Vector(dir[0], dir[1], 0);
				//Move the computed center back into WCS and unflatten the plane.
				var tran = Matrix.CreateTransformToFrame(
					plane.Origin, plane.DirX, plane.DirY);
				var pointWCS = tran * point;
				var directionWCS = tran * direction;

				ILine computedLine = new Line(pointWCS, directionWCS.Direction);

				// if the fit points are NOT all within some accuracy to the computed line,
				// this curve is NOT worth simplifying (DEV-71949).
				for (int i = 0; i < fitPoints.Count; i++)
				{
					var projPoint = plane.ProjectPoint(fitPoints[i]).Point;
					// Exact point equality is used here, so every projected fit point must lie on
					// the computed line within the point comparison tolerance.
					if (projPoint != computedLine.ProjectPoint(projPoint).Point)
						return TryGetHelper.Failed(out lineSeg);
				}

				//Check 4 intermediate points as well. Their tangents should also be parallel with the line.
				foreach (var prop in Walk.Over(0.1, 0.33, 0.66, 0.9))
				{
					var curveEval = trimCurve.EvalProportion(prop);
					// The sample point and its tangent are projected to the target plane before being
					// compared with the computed line, which lies in that plane.
					var projPtOnThisCurve = plane.ProjectPoint(curveEval.Point).Point; // "projected" relative to targetPl
					var prjCurvePtTangent = curveEval.Tangent.RemoveComponent(plane.DirZ);
					if (projPtOnThisCurve != computedLine.ProjectPoint(projPtOnThisCurve).Point)
						return TryGetHelper.Failed(out lineSeg);

					if (!prjCurvePtTangent.IsZero)
						if (!prjCurvePtTangent.IsParallelTo(computedLine.Direction))
							return TryGetHelper.Failed(out lineSeg);
				}

				//The curve must start from one end and end at the other.
				var start = computedLine.ProjectPoint(trimCurve.StartPoint).Point;
				var end = computedLine.ProjectPoint(trimCurve.EndPoint).Point;
				// The start and end points project to the same place on the line, for example on a
				// closed curve. The tangents at the ends then decide the direction. If both
				// tangents are perpendicular to the line, the midpoint's offset from the start
				// decides it.
				if (start == end)
				{
					// DEV-103584 attempt to guess direction from tangents
					var dotstart = Vector.Dot(computedLine.Direction, trimCurve.EvalProportion(0.0).Tangent);
					if (Accuracy.AngleIsZero(dotstart))
					{
						var dotend = Vector.Dot(computedLine.Direction, trimCurve.EvalProportion(1.0).Tangent);
						if (Accuracy.AngleIsZero(dotend))
						{
							// assume if perpendicular tangent comparison is zero
							var mid = computedLine.ProjectPoint(trimCurve.MidPoint).Point;
							if (mid != start)
							{
								var dotmid = Vector.Dot(mid - start, computedLine.Direction);
								if (dotmid < 0.0)
									computedLine = computedLine.Reverse;
							}
						}
						else if (dotend > 0.0)
							computedLine = computedLine.Reverse;
					}
					else if (dotstart < 0.0)
						computedLine = computedLine.Reverse;
				}
				else
				{
					var dot = Vector.Dot(end - start, computedLine.Direction);
					if (dot < 0.0)
						computedLine = computedLine.Reverse;
				}

				// The segment is bounded by the curve's extremes along the oriented line, so its
				// length follows the curve's full reach rather than its end points.
				if (!BoundedSpatialHelper.TryGetExtremesAlongLine
					(trimCurve, computedLine, out var interval))
					return TryGetHelper.Failed(out lineSeg);
				if (interval.IsEmpty || interval.IsZero)
					return TryGetHelper.Failed(out lineSeg);

				lineSeg = TrimmedCurve.Create(computedLine, interval);
				// DEV-116537 - After transformation, this shouldn't happen often
				if (lineSeg.Length < Accuracy.LengthAccuracy)
					return TryGetHelper.Failed(out lineSeg);

				return true;
			}
			catch (Exception)
			{
				return TryGetHelper.Failed(out lineSeg);
			}
		}

		/** <summary>As the name implies</summary> */
		static void GetPolylineForLeastSquares(ITrimmedCurve tCurve,
			bool wantFitPoints, ref IList<Point3D> fitPoints,
			bool wantRangePoints, ref IList<Point3D> rangePoints)
		{
			// A null curve gets empty point lists, so callers see a count of zero and fail their
			// point-count check.
			if (tCurve == null)
				fitPoints = rangePoints = OblaLio.Collections.EmptyArray<Point3D>.Default;
			if (wantRangePoints && rangePoints == null)
			{
				rangePoints = OblaLio.Collections.ArrayHelper.Create
					(tCurve.GetPolyline(new PolylineAccuracy(2)));
				if (rangePoints.Count > 0)
				{
					// The polyline ends are replaced by exact evaluations at proportions 0 and 1,
					// so the interval search starts and ends on the true end points.
					rangePoints[0] = tCurve.EvalProportion(0.0).Point;
					rangePoints[rangePoints.Count - 1] = tCurve.EvalProportion(1.0).Point;
				}
			}
			if (wantFitPoints && fitPoints == null)
			{
				var spline = tCurve.GetCurve<ISpline>();
				if (spline != null)
				{
					IList<double> splineParams =
						CurveSimplifyHelper.GetTestParametersForSimplification(tCurve.Interval, TrimmedCurve.IsPeriodic(tCurve));
					IList<double> splineKnots;
					var data = spline.GetBSplineData();
					if (data != null)
						splineKnots = data.KnotsArray;
					else
						splineKnots = EmptyArray<double>.Default;
					if (splineParams == null)
						splineParams = EmptyArray<double>.Default;
					if (splineKnots == null)
						splineKnots = EmptyArray<double>.Default;

					// Parameters and knots are merged and sorted. Near-duplicates within double
					// accuracy are then skipped, so no point is evaluated twice at the same place.
					List<double> catList = new List<double>(splineParams.Count + splineParams.Count);
					catList.AddRange(splineParams);
					catList.AddRange(splineKnots);
					catList.Sort();

					fitPoints = new List<Point3D>(catList.Count);
					double? lastP = null;
					foreach (var p in catList)
					{
						if (!lastP.HasValue || !Accuracy.EqualDoubles(p, lastP.Value))
						{
							fitPoints.Add(spline.Evaluate(p).Point);
							lastP = p;
						}
					}
				}
				else
					fitPoints = ListHelper.ConvertAll(
					CurveSimplifyHelper.GetTestPointsForSimplification(tCurve), e => e.Point);
			}
		}

		/** <summary>We have to be twice as a accurate so that our restored output will match those
		  * specified by the modeler's DefaultSplineFitPrecision.</summary> */
		static double ValidationPrecisionForLeastSquares(ITrimmedCurve tCurve)
		{
			// The tolerance is at least the modeler's spline fit precision, and it widens to twice
			// the edge precision for edges that are less precise than that.
			var precision = DefaultModeler.Modeler.DefaultSplineFitPrecision;
			if (tCurve is IEdge edge) // DEV-89637, DEV-116188
				precision = Math.Max(precision, 2 * edge.Precision);
			return precision;
		}

		/// <summary>Attempts to fit an arc to a spline curve</summary>
		/// <param name="tCurve">The curve to fit.</param>
		/// <param name="plane">The plane to project onto.</param>
		/// <param name="fitPoints">
		/// The points used for the least squares fit. They are produced from the curve if not supplied.
		/// Data type is in WCS.
		/// </param>
		/// <param name="rangePoints">
		/// Standard polyline data used to find the interval of the new arc. They are produced from the curve
		/// if not supplied. Data type is in WCS, and aligned with the trimmed curve.</param>
		/// <param name="arc">The newly created arc.</param>
		public static bool TryNumericalCurveAsArc(ITrimmedCurve tCurve, IPlane plane, ref IList<Point3D> fitPoints, ref IList<Point3D> rangePoints, out ITrimmedCurve arc)
		{
			// This fills fitPoints only if the caller did not pass them in. The same list may be
			// shared with the line fit that runs afterwards.
			GetPolylineForLeastSquares(tCurve, true, ref fitPoints, false, ref rangePoints);
			// Fitting a circle needs at least four points, so that the extra point can confirm the
			// curve is a circle rather than just defining one.
			if (fitPoints.Count < 4)
				return TryGetHelper.Failed(out arc);

			//Points must be projected on to the target plane.
			var maxPoints = Math.Min(fitPoints.Count, MaxPointsForCurveFit);
			var surfaceU = new double[maxPoints];
			var surfaceV = new double[maxPoints];
			GetUVValues(fitPoints[0], plane, out surfaceU[0], out surfaceV[0]);
			GetUVValues(fitPoints[fitPoints.Count - 1], plane, out surfaceU[maxPoints - 1], out surfaceV[maxPoints - 1]);
			if (fitPoints.Count <= maxPoints)
			{
				for (int i = 1; i < maxPoints - 1; i++)
					GetUVValues(fitPoints[i], plane, out surfaceU[i], out surfaceV[i]);
			}
			else
			{
				// The same down-sampling as the line fit: a stride of Count / maxPoints, with the
				// end points kept exact.
				var maxPointsReciprocal = (double)fitPoints.Count / (double)maxPoints;
				for (int i = 1; i < maxPoints - 1; i++)
				{
					var index = (int)Math.Floor(maxPointsReciprocal * i);
					GetUVValues(fitPoints[index], plane, out surfaceU[i], out surfaceV[i]);
				}
			}

			//Least squares algorithm produces a circle.
			LeastSquares.SolveCircle(maxPoints, surfaceU, surfaceV,
				out double resultX, out double resultY, out double radius);

			//Move the computed center back into WCS and unflatten the plane.
			var center = plane.Evaluate(new ParamUV(resultX, resultY)).Point;

			// This call is a no-op when fitPoints is already filled, which it is at this point.
			GetPolylineForLeastSquares(tCurve, true, ref fitPoints, false, ref rangePoints);

			return TryNumericalCurveAsArcFromFit(tCurve, plane, center, radius,
				ref fitPoints, ref rangePoints, out arc);
		}

		private static void GetUVValues(Point3D point3D, IPlane plane, out double surfaceU, out double surfaceV)
		{
			var p = plane.ProjectPoint(point3D).Param;
			surfaceU = p.U;
			surfaceV = p.V;
		}

		private static IEnumerable<Geometry.Point3D> WalkProjectedPoints(IPlane plane, IList<Geometry.Point3D> polyline)
		{
			foreach (var p in polyline)
				yield return plane.ProjectPoint(p).Point;
		}

		private static bool TryNumericalCurveAsArcFromFit(ITrimmedCurve tCurve, IPlane plane,
			Point3D center, double radius, ref IList<Point3D> fitPoints,
			ref IList<Point3D> rangePoints, out ITrimmedCurve arc)
		{
			double maxRemainder = 0.0;
			double totalRemainder = 0.0;

			// This tests if the fit points all really lie on the circle before going further to test.
			// It might not catch a problem if the deviations only apply to one exceptional point.
			for (int i = 0; i < fitPoints.Count; i++)
			{
				var v = fitPoints[i] - center;
				var vProject = v.RemoveComponent(plane.DirZ);
				var dev = Math.Abs(vProject.Magnitude - radius);
				// In quick exit mode the first point that deviates more than one length accuracy
				// ends the attempt, without waiting for the maximum.
				if (debugQuickExit && dev > Geometry.Accuracy.LengthAccuracy)
					return TryGetHelper.Failed(out arc);

				if (dev > maxRemainder)
					maxRemainder = dev;
				totalRemainder += dev;
			}

			// The fit points may each stray at most twice the length accuracy from the fitted
			// radius, measured in the plane. A wider spread means the spline is not a true arc.
			if (maxRemainder > 2 * Geometry.Accuracy.LengthAccuracy)
				return TryGetHelper.Failed(out arc);

			//Check 4 intermediate points against the radius as well.
			var valCrit = ValidationPrecisionForLeastSquares(tCurve);
			foreach (var prop in Walk.Over(0.21, 0.36, 0.62, 0.83)) // DEV-36221
			{
				var vIm = tCurve.EvalProportion(prop).Point - center;
				var vImProject = vIm.RemoveComponent(plane.DirZ);
				if (Math.Abs(vImProject.Magnitude - radius) > valCrit)
					return TryGetHelper.Failed(out arc);
			}

			var createdCircle = new Circle(
				center, plane.DirX, plane.DirY, radius);

			GetPolylineForLeastSquares(tCurve, false, ref fitPoints, true, ref rangePoints);

			// The range points are projected into the plane before the interval search, because
			// the circle lies in the plane while the polyline is still in world coordinates. The
			// returned reversed flag decides whether the arc is flipped to follow the curve's own
			// direction.
			if (Circle.FindIntervalOfPolyline(createdCircle, WalkProjectedPoints(plane, rangePoints),
				out var interval, out var reversed))
			{
				// Filter out tiny slivers.
				if (interval.Span < 0.06998770300497262)
					return TryGetHelper.Failed(out arc);

				arc = TrimmedCurve.Create(createdCircle, interval);
				if (reversed.HasValue && reversed.Value)
					arc = TrimmedCurve.ReverseTrimmedCurve(arc);

				return true;
			}

			return TryGetHelper.Failed(out arc);
		}

		/// <summary>Attempts to fit a circular arc to a curve that is on a cylindrical face aligned with the
		/// projection direction, using cylindrical face edges and imprinting. </summary>
		/// <param name="edge">The trimmed curve edge to fit to a circle.</param>
		/// <param name="plane">The plane to project onto.</param>
		/// <param name="arc">The resulting arc.</param>
		private static bool TryProjectCylindricalEdgeSplineCurveAsArc(IEdge edge, IPlane plane,
			out ITrimmedCurve arc)
		{
			// This path relies on imprinting onto a sheet body, which is used only when the
			// modeler is ACIS.
			if (!DefaultModeler.IsAcis) // ACIS specific method using imprints
				return TryGetHelper.Failed(out arc);

			if (edge == null)
				return TryGetHelper.Failed(out arc);

			Association<IFace, IEdge> cylAlignedFaceDict = new Association<IFace, IEdge>();

			// check for cylindrical faces first
			foreach (var iFace in edge.Faces)
			{
				if (iFace == null)
					continue;

				// cylindrical face?
				var cyl = iFace.GetSurface<ICylinder>();
				if (cyl == null)
					continue;

				// aligned with projection plane?
				Direction cylDirZ = cyl.DirZ;
				if (!cylDirZ.IsParallelTo(plane.DirZ))
					continue;

				cylAlignedFaceDict.Add(iFace, edge);
			}

			ISolidBody tempBody = null;
			try
			{
				// When no adjacent face is a cylinder aligned with the plane normal, a circle is
				// fitted through the projected test points. A temporary cylinder sheet is built on
				// that circle so the edge can be imprinted onto it.
				if (cylAlignedFaceDict.Count == 0)
				{
					// consider creating a cylindrical surface that everything lies on
					var fitPoints = new List<Point3D>();
					var testPoints = CurveSimplifyHelper.GetTestPointsForSimplification(edge);
					foreach (var pt in testPoints)
					{
						Point3D projectedPt = plane.ProjectPoint(pt.Point).Point;
						bool bAppend =
							fitPoints.Exists(p => p == projectedPt) == false;
						if (bAppend)
							fitPoints.Add(projectedPt);
					}

					if (CurveSimplifyHelper.ArePointsMakeArcOrCircle(fitPoints, true, out _, out var circ4) && circ4 != null)
					{
						// create a temporary cylindrical sheet on the fitted circle
						var modelCyl = new Cylinder(circ4.Origin, circ4.DirZ, circ4.Radius);
						tempBody = DefaultModeler.Modeler.CreateModel().CreateSheet(modelCyl);

						var cylFace = CollectionHelper.GetFirstMember(tempBody.Faces);
						var tracker = new CreateTracker(TrackerOptions.TrackEdges);
						var imprinted = cylFace.ImprintCurve(edge, tracker);
						// The imprint counts only if it creates exactly one edge.
						if (imprinted &&
							CollectionHelper.TryGetSingleMember(tracker.CreatedEdges, out var tempCylAlEdge))
							cylAlignedFaceDict.Add(cylFace, tempCylAlEdge);
					}
				}

				foreach (var dictPair in cylAlignedFaceDict)
				{
					// DEV-49999, DEV-53983

					if (dictPair.Key.TryGetThreePointsOnCylinderEdge(dictPair.Value,
						out var p1, out var p2, out var p3, out var isCircle))
					{
						var ptInOrder = new Geometry.Point3D[] { plane.ProjectPoint(p1).Point, plane.ProjectPoint(p2).Point, plane.ProjectPoint(p3).Point };

						if (isCircle)
						{
							var circle = CircleFactory.CreateCircle(ptInOrder[0], ptInOrder[1], ptInOrder[2]);
							arc = TrimmedCurve.Create(circle);
						}
						else
						{
							// The three points are passed in the order first, last, middle, so the
							// middle point serves as the through point of the arc.
							arc = ArcFactory.CreateThreePointArc(ptInOrder[0], ptInOrder[2], ptInOrder[1]);
							if (arc == null ||
								arc.GetCurve<ICircle>() == null)
								continue;

							// The three-point arc may run the wrong way round. The orientation
							// whose arc lies closer to the projected midpoint of the edge is kept.
							var reversedArc = TrimmedCurve.ReverseTrimmedCurve(arc);
							var midEdge = plane.ProjectPoint(edge.MidPoint).Point;
							var origDist = Point3D.GetDistanceOfTwoPoints(arc.ProjectPoint(midEdge).Point, midEdge);
							var revDist = Point3D.GetDistanceOfTwoPoints(reversedArc.ProjectPoint(midEdge).Point, midEdge);
							if (revDist < origDist)
								arc = reversedArc;
						}
						
						return true;
					}
				}
			}
			finally
			{
				// The temporary sheet body is disposed on every exit path, including the early
				// return with a fitted arc.
				tempBody?.Dispose();
			}

			return TryGetHelper.Failed(out arc);
		}

		/// <summary>Attempts to fit a circular arc to a spline curve that lies on a cylindrical face
		/// aligned with the projection direction.</summary>
		/// <param name="edge">The edge to fit.</param>
		/// <param name="plane">The plane to project onto.</param>
		/// <param name="fitPoints">The points used to fit the curve.</param>
		/// <param name="rangePoints">The range of points for the analyzed curve.</param>
		/// <param name="arc">The resulting curve fit when successful.</param>
		private static bool TryProjectCylindricalEdgeSplineCurveAsArc(IEdge edge, IPlane plane,
			ref IList<Point3D> fitPoints, ref IList<Point3D> rangePoints, out ITrimmedCurve arc)
		{
			if (edge == null)
				return TryGetHelper.Failed(out arc);

			// check for cylindrical faces first
			foreach (var iFace in edge.Faces)
			{
				if (iFace == null)
					continue;

				// cylindrical face?
				var cyl = iFace.GetSurface<ICylinder>();
				if (cyl == null)
					continue;

				// aligned with projection plane?
				Direction cylDirZ = cyl.DirZ;
				if (!cylDirZ.IsParallelTo(plane.DirZ))
					continue;


				// The circle takes the cylinder's radius and axis frame, with its center projected
				// onto the target plane. Only its interval is found from the edge's polyline.
				var cylArc = new Circle(plane.ProjectPoint(cyl.Origin).Point, cyl.DirX, cyl.DirY, cyl.Radius);
				GetPolylineForLeastSquares(edge, false, ref fitPoints, true, ref rangePoints);

				if (Circle.FindIntervalOfPolyline(cylArc, WalkProjectedPoints(plane, rangePoints), out var interval, out var reversed))
				{
					arc = TrimmedCurve.Create(cylArc, interval);
					if (reversed.HasValue && reversed.Value)
						arc = TrimmedCurve.ReverseTrimmedCurve(arc);
					return true;
				}
			}

			return TryGetHelper.Failed(out arc);
		}

		private static bool TryProjectAsPlanarEdge(ITrimmedCurve tCurve, IPlane targetPl, out ITrimmedCurve projTCurve)
		{
			projTCurve = null;
			var edge = tCurve as IEdge;
			// Transformed edges are left out here because their face geometry belongs to the
			// master edge's space.
			if (edge == null || edge is TransformedEdge || edge.Faces == null)
				return false;

			// the endpoints of the edge to find an extreme edge after projection
			var extrEdgePoint = Point3D.UnDefined;
			var extrEdgePoint2 = Point3D.UnDefined;

			foreach (var face in edge.Faces)
			{
				var pl = face.GetSurface<IPlane>();
				if (pl == null) continue;

				// the face plane must be perpendicular to the target plane
				if (!targetPl.Direction.IsPerpendicularTo(pl.Direction))
					continue;

				// get the extreme points of the edge along the plane dirs
				var getsPlaneOut1 = edge.TryGetExtremePoint
						(targetPl.DirX, targetPl.DirY, targetPl.DirZ, out extrEdgePoint);
				if (!getsPlaneOut1)
					continue;
				// try the other direction
				if (edge.TryGetExtremePoint
					(-targetPl.DirX, -targetPl.DirY, -targetPl.DirZ, out extrEdgePoint2))
					break;

				extrEdgePoint = Point3D.UnDefined;
			}

			if (!extrEdgePoint.IsSet || !extrEdgePoint2.IsSet)
				return false;

			// get extremes by projecting onto the plane
			var projPt1 = targetPl.ProjectPoint(extrEdgePoint).Point;
			var projPt2 = targetPl.ProjectPoint(extrEdgePoint2).Point;

			// Both extremes project to the same point, for example when the face is also parallel
			// to the projection direction. The result is then a point curve.
			if (projPt1.Equals(projPt2))
				projTCurve = TrimmedCurve.Create(new PointGeometryCurve(projPt1)); // degenerate
			else
			{
				// need direction
				var param = tCurve.ProjectPoint(extrEdgePoint).Param;
				var param2 = tCurve.ProjectPoint(extrEdgePoint2).Param;
				if (param < param2)
					projTCurve = new Geometry.LineSegment(projPt1, projPt2);
				else
					projTCurve = new Geometry.LineSegment(projPt2, projPt1);
			}

			return projTCurve != null;
		}
	}
}
