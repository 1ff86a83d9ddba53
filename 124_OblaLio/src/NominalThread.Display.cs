/*
 * Builds the curves used to draw a nominal thread in a view and trims the gap that the drawing
 * standard leaves in thread circles. GetDisplayCurveBodies turns each display curve into a sketch
 * body. CutIsoArcFromRendering takes an edge's rendered polyline and curve and moves them from
 * occurrence space into the thread's own space. It checks that the edge is a thread circle seen
 * face-on, gets the gap directions from GetIsoCircleCutVectors, and sends the work to the line,
 * arc, general or polyline cutter. Each result is then mapped back through the occurrence
 * transform.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;

namespace OblaLio
{
	public partial class NominalThread :
	NominalBody,
	INominalThread
	{
		/// <summary>
		/// Extrudes a sketch of the curve along the view direction by the shell's box diameter plus
		/// 10 × LengthAccuracy, so the sweep runs through the whole shell. It intersects the sweep
		/// with the shell faces, drops point-only hits, and moves each remaining hit toward the
		/// viewer by 1% of the diameter plus 10 × LengthAccuracy. For example, with a diameter of
		/// 100 and an accuracy of 1e-6, the sweep is 100.00001 long and the shift is 1.00001. A
		/// null or tiny curve gives an empty result, and any exception returns the input curve
		/// unchanged.
		/// </summary>
		static IEnumerable<ITrimmedCurve> DoShiftOneTrimmedCurveForward(
		ISolidBody outerShellBody, ITrimmedCurve trimCurve, Direction viewDirZ)
		{
			if (trimCurve is null || TrimmedCurve.IsTiny(trimCurve, Accuracy.LengthAccuracy))
				return EmptyList<ITrimmedCurve>.Default;

			try
			{
				LazyList<ITrimmedCurve> ans = default;
				// The sketch and extrusion are made while the outer shell body's partition is
				// active, so the later intersection works on bodies from that partition.
				using (SetPartition full = new SetPartition(DefaultModeler.Modeler.GetPartition(outerShellBody)))
				{
					using (ModelerTransaction tran = new ModelerTransaction())
					{
						IModel model = DefaultModeler.Modeler.CreateModel();
						using (ISolidBody sketchBody = model.CreateSketch(new[] { trimCurve }))
						{
							if (sketchBody != null)
							{
								Point3D originPt = trimCurve.StartPoint;
								Box outerShellBoundingBox = outerShellBody.GetBoundingBox(Matrix.Identity);
								ITrimmedCurve extrudeLine = new LineSegment(originPt,
									originPt + ((outerShellBoundingBox.Diameter + (10 * Accuracy.LengthAccuracy)) * viewDirZ.UnitVector));
								using (ISolidBody extrudeBody = model.ExtrudeSketch(new[] { extrudeLine }, sketchBody, null, true, 0.00000001, true, null))
								{
									if (extrudeBody != null)
									{
										ICollection<IBodyIntersectionResult> tmpBIRs = null;
										try
										{
											Matrix gapTran = Matrix.CreateTranslation((
												0.01 * outerShellBody.GetBoundingBox(Matrix.Identity).Diameter
												+ (10 * Accuracy.LengthAccuracy)) * viewDirZ.UnitVector);
											tmpBIRs = outerShellBody.GetIntersections(
												null, outerShellBody.Faces, extrudeBody, null, extrudeBody.Faces, 0);
											foreach (IBodyIntersectionResult tmpBIR in tmpBIRs)
											{
												if (tmpBIR.Intersection.IsGeometry<IPointCurve>())
													continue;
												// Each intersection curve is copied with the offset,
												// so the result lies slightly in front of the shell
												// surface along viewDirZ.
												ans.Add(TrimmedCurve.Create(tmpBIR.Intersection, gapTran));
											}
										}
										finally
										{
											tmpBIRs.DisposeIfPossible();
										}
									}
								}
							}
						}
					}
				}
				return ans.List;

			}
			catch (System.Exception)
			{ }

			return new[] { trimCurve };
		}

		/// <summary>
		/// Gives the curves for one rendering. If the rendering has its own curve, that curve is
		/// returned alone. Otherwise a curve is rebuilt from trimCurve, and if that is not possible
		/// the polyline is turned into straight segments.
		/// </summary>
		static IEnumerable<ITrimmedCurve> WalkRenderingTrimCurves(KeyValuePair<Point3D[], ITrimmedCurve> rendering, ITrimmedCurve trimCurve)
		{
			ITrimmedCurve newTrimCurve = rendering.Value;
			Point3D[] polyline = rendering.Key;

			if (newTrimCurve is null)
			{
				// A closed source curve whose polyline is also closed, has more than two points
				// and spans more than 10 × LengthAccuracy is taken as the whole curve, with no
				// trimming.
				if (polyline != null
					&& polyline.Length > 1
					&& trimCurve != null
					&& trimCurve.StartPoint == trimCurve.EndPoint
					&& polyline[0] == polyline[polyline.Length - 1]
					&& polyline.Length > 2)
				{
					Box polBox = new Box(polyline);
					if (polBox.Diameter > 10 * Accuracy.LengthAccuracy)
					{
						newTrimCurve = trimCurve;
					}
				}
				if (newTrimCurve is null &&
					trimCurve != null &&
					polyline != null && polyline.Length > 1)
				{
					// Otherwise the curve is trimmed between the projections of the first and
					// second polyline points.
					double prms = trimCurve.ProjectPoint(polyline[0]).Param;
					double prmsEnd = trimCurve.ProjectPoint(polyline[1]).Param;
					newTrimCurve = TrimmedCurve.Create(trimCurve.Curve, Interval.CreatePositive(prms, prmsEnd));
				}
			}

			if (newTrimCurve != null)
			{
				yield return newTrimCurve;
				yield break;
			}
			if (polyline != null)
			{
				int iStart = 0;
				// Repeated points are skipped, so each segment has two distinct ends. For points
				// A, A, B, C the loop gives A–B and then B–C.
				for (int iEnd = 1; iEnd < polyline.Length; ++iEnd)
				{
					if (polyline[iStart] != polyline[iEnd])
					{
						yield return new LineSegment(polyline[iStart], polyline[iEnd]);
						iStart = iEnd;
					}
				}
			}
		}

		/// <summary>
		/// Replaces each circle curve that lies on a full-period thread face with the pieces left
		/// after the standard gap is cut out. ISOReal display leaves the curves as they are.
		/// </summary>
		void ApplyStandardCircleCuts(List<ITrimmedCurve> trimCurves,
			NominalThreadEdgeType edgeType, ICircle circle, Matrix viewTransform, Matrix viewTransformInv, Direction viewDirZ,
			ThreadDisplayStandard std, ITrimmedCurve originalTrimmedCurve)
		{
			if (std == ThreadDisplayStandard.ISOReal)
				return;

			// ignorable cases
			if (circle.DirZ.IsPerpendicularTo(viewDirZ))
				return;

			// A copy of the list is looped over because the list itself is changed inside the
			// loop.
			foreach (var trimCurve in trimCurves.ToArray())
			{
				Direction? isoCircleStart = null, isoCircleEnd = null;

				IDesignFace dFace; IFace face; IDesignEdge dEdge; IEdge edge;
				// If any curve has no matching thread edge, the method stops at that point and
				// leaves the curves that are still unprocessed uncut.
				if (!FindMatchingThreadEdge(originalTrimmedCurve ?? trimCurve, IsThreadDesignFace, null,
					out dFace, out face, out dEdge, out edge))
					return;

				if (IsFullPeriod(face))
				{
					GetIsoCircleCutVectors(circle.Axis, viewTransformInv, viewDirZ, out var d1, out var d2);
					isoCircleStart = d1;
					isoCircleEnd = d2;
				}

				if (isoCircleStart != null && isoCircleEnd != null)
				{
					trimCurves.Remove(trimCurve);

					foreach (var newTrimCurve in CutArcFromArc(circle, trimCurve, isoCircleStart.Value, isoCircleEnd.Value))
					{
						trimCurves.Add(newTrimCurve);
					}
				}
			}
		}

		/// <summary>
		/// Makes a clipping arc on the circle from startDir to endDir about DirZ and subtracts it
		/// from trimCurve. If the subtraction fails, the result is empty.
		/// </summary>
		static ICollection<ITrimmedCurve> CutArcFromArc(ICircle circle, ITrimmedCurve trimCurve,
			Direction startDir, Direction endDir)
		{
			var startPt = circle.Origin + circle.Radius * startDir;
			var endPt = circle.Origin + circle.Radius * endDir;
			var clippingArc = new Arc(circle.Origin, startPt, endPt, circle.DirZ);
			if (TrimHelper.SubtractCurves(trimCurve, clippingArc, out var results))
			{
				return results;
			}
			return EmptyCollection<ITrimmedCurve>.Default;
		}

		/// <summary>
		/// Returns two radial directions, 90° apart, that bound the gap in a thread circle seen
		/// along viewDirZ.
		/// </summary>
		static void GetIsoCircleCutVectors(ILine axis, Matrix viewTransformInv, Direction viewDirZ,
			out Direction startDir, out Direction endDir)
		{
			var axisDir = axis.Direction;
			// The axis is flipped to point along the view, so both cases below use the same
			// handedness.
			var matches = Vector.Dot(axisDir, viewDirZ) < 0;
			if (matches)
				axisDir = - axisDir;

			// When the axis lies along the view line, the reference direction is the view's X
			// axis, mapped into model space and made perpendicular to the axis. The gap runs from
			// -15° to 75° of rotation about the axis from that direction.
			if (axisDir.IsParallelTo(viewDirZ))
			{
				Direction cross = viewTransformInv * Direction.DirX;
				Direction newDir = cross.RemoveComponent(axisDir);
				startDir = axisDir.RotateVector(newDir.UnitVector, AngleHelper.ToRadians(-15)).Direction;
				endDir = axisDir.RotateVector(newDir.UnitVector, AngleHelper.ToRadians(75)).Direction;
			}
			else
			{
				// In a slanted view, cross2 lies in the plane of the axis and the view,
				// perpendicular to the axis, and it is turned toward the view. The gap is centred
				// on cross2 and runs ±45° around it.
				var cross1 = Direction.Cross(viewDirZ, axisDir);
				var cross2 = Direction.Cross(axisDir, cross1);
				if (Vector.Dot(cross2, viewDirZ) < 0)
					cross2 = -cross2;

				startDir = axisDir.RotateVector(cross2.UnitVector, -AngleHelper.ToRadians(45)).Direction;
				endDir = axisDir.RotateVector(cross2.UnitVector, -AngleHelper.ToRadians(-45)).Direction;
			}

			// Swapping start and end makes up for the flip, so the sweep keeps its sense about the
			// original axis.
			if (matches)
			{
				Variables.Swap(ref startDir, ref endDir);
			}
		}

		/// <summary>
		/// Uses Partition.UNINITIALIZED as the partition for the sketch bodies.
		/// </summary>
		public ICollection<NominalThreadEdgeDisplayBody> GetDisplayCurveBodies(Matrix viewTransform,
			ThreadDisplayStandard std, bool includeOuter)
		{ return GetDisplayCurveBodies(viewTransform, std, includeOuter, Partition.UNINITIALIZED); }
		/// <summary>
		/// Makes one sketch body for each display curve while the given partition is active. A null
		/// body or an empty body is skipped, and an empty body is disposed first. Each kept body is
		/// wrapped together with its display curve.
		/// </summary>
		public ICollection<NominalThreadEdgeDisplayBody> GetDisplayCurveBodies(Matrix viewTransform,
			ThreadDisplayStandard std, bool includeOuter, OblaLio.Modeler.Partition partition)
		{
			var displayCurves = GetDisplayCurves(viewTransform, std, includeOuter);
			if (displayCurves is null || displayCurves.Count < 1)
				return EmptyCollection<NominalThreadEdgeDisplayBody>.Default;

			List<NominalThreadEdgeDisplayBody> ans = new List<NominalThreadEdgeDisplayBody>();
			using (new OblaLio.Modeler.SetPartition(partition))
			{
				IModel model = DefaultModeler.Modeler.CreateModel();
				foreach (var displayCurve in displayCurves)
				{
					var curve = displayCurve.TrimCurve;
					var body = model.CreateSketch(new[] { curve });
					if (body != null)
					{
						if (body.IsEmpty)
						{
							body.Dispose();
							continue;
						}
						ans.Add(new NominalThreadEdgeDisplayBody(body, displayCurve, true));
					}
				}
			}
			return ans;
		}

		/// <summary>
		/// Returns false with a failure value for replacementRendering when the edge is null, the
		/// thread has no axis, the view is at right angles to the axis, there is no matching thread
		/// edge, the geometry checks fail, or an exception is thrown. On success the replacement
		/// pieces are in the rendering's original space.
		/// </summary>
		public bool CutIsoArcFromRendering(IEdge edge, Matrix viewTransform, Matrix occTransform,
			KeyValuePair<Point3D[], ITrimmedCurve> rendering, out ICollection<KeyValuePair<Point3D[], ITrimmedCurve>> replacementRendering)
		{
			if (edge is null)
			{
				return TryGetHelper.Failed(out replacementRendering);
			}
			try
			{
				Matrix occTransformInv = occTransform.Inverse;
				if (!NominalThreadHelper.TryGetThreadAxis(this, out var threadAxis))
				{
					return TryGetHelper.Failed(out replacementRendering);
				}

				Matrix viewTransformInv = viewTransform.Inverse;

				Direction viewDirZ = viewTransformInv * Direction.DirZ;

				if (viewDirZ.IsPerpendicularTo(threadAxis.Direction))
				{
					return TryGetHelper.Failed(out replacementRendering);
				}

				// A null rendering curve stays null. With an identity occurrence transform the
				// same curve object is kept. Otherwise the curve is copied into the thread's local
				// space.
				ITrimmedCurve trimmedCurveInner0 = rendering.Value is null
					? rendering.Value
					: occTransformInv.IsIdentity
					? rendering.Value
					: TrimmedCurve.Create(rendering.Value, occTransformInv);

				ITrimmedCurve trimmedCurveInner = null;
				// The live edge is used before the rendered curve, which is used only when the
				// edge has been deleted.
				if (edge != null && !edge.IsDeleted)
					trimmedCurveInner = edge;
				else if (trimmedCurveInner0 != null)
					trimmedCurveInner = trimmedCurveInner0;
				else
				{
					return TryGetHelper.Failed(out replacementRendering);
				}

				if (!FindMatchingThreadEdge(trimmedCurveInner, IsThreadDesignFace, null,
					out var dFace, out var face, out var dEdge, out var edgeEx))
				{
					return TryGetHelper.Failed(out replacementRendering);
				}

				Direction isoCircleStart=default, isoCircleEnd=default;
				double isoCircleRadius=default;
				// If the face is a cylinder seen along its axis, the gap radius is the cylinder
				// radius. Otherwise the edge must be a periodic circle of type ThreadEndEdge, and
				// its radius is used.
				if (face.Surface is ICylinder cylinder && viewDirZ.IsParallelTo(cylinder.Direction))
				{
					if (!IsFullPeriod(face))
					{
						return TryGetHelper.Failed(out replacementRendering);
					}

					if (!cylinder.Axis.Direction.IsParallelTo(threadAxis.Direction))
					{
						return TryGetHelper.Failed(out replacementRendering);
					}

					isoCircleRadius = cylinder.Radius;

					GetIsoCircleCutVectors(threadAxis, viewTransformInv, viewDirZ, out isoCircleStart, out isoCircleEnd);
				}
				else
				{
					var iFaceCurve = edgeEx.GetCurve<ICircle>();
					if (iFaceCurve is null)
					{
						return TryGetHelper.Failed(out replacementRendering);
					}
					if (!TrimmedCurve.IsPeriodic(edgeEx))
					{
						return TryGetHelper.Failed(out replacementRendering);
					}

					if (!TryGetEdgeType(dEdge, out var nte) || nte != NominalThreadEdgeType.ThreadEndEdge)
					{
						return TryGetHelper.Failed(out replacementRendering);
					}

					if (!iFaceCurve.Axis.Direction.IsParallelTo(threadAxis.Direction))
					{
						return TryGetHelper.Failed(out replacementRendering);
					}

					isoCircleRadius = iFaceCurve.Radius;

					GetIsoCircleCutVectors(threadAxis, viewTransformInv, viewDirZ, out isoCircleStart, out isoCircleEnd);
				}

				Point3D[] polyline = TransformPointArray(occTransformInv, rendering.Key);


				ILine line = trimmedCurveInner.GetCurve<ILine>();
				ICircle circle = trimmedCurveInner.GetCurve<ICircle>();

				// The cutter is chosen by the shape of the source curve: a line, a circle coaxial
				// with the thread, any other curve, or only the polyline when there is no curve.
				replacementRendering = new List<KeyValuePair<Point3D[], ITrimmedCurve>>();
				if (line != null)
				{
					CutIsoArcFromLineRendering(viewTransform, trimmedCurveInner0, line, polyline, threadAxis,
						isoCircleRadius, isoCircleStart, isoCircleEnd, replacementRendering);
				}
				else if (circle != null && circle.DirZ.IsParallelTo(threadAxis.Direction))
				{
					CutIsoArcFromArcRendering(viewTransform, trimmedCurveInner0, circle, polyline, threadAxis,
						isoCircleRadius, isoCircleStart, isoCircleEnd, replacementRendering);
				}
				else if (trimmedCurveInner0 != null)
				{
					CutIsoArcFromGeneralRendering(viewTransform, trimmedCurveInner0, polyline, threadAxis,
						isoCircleRadius, isoCircleStart, isoCircleEnd, replacementRendering);
				}
				else
				{
					CutIsoArcFromPolylineRendering(viewTransform, polyline, threadAxis,
						isoCircleRadius, isoCircleStart, isoCircleEnd, replacementRendering);
				}

				// Pieces were made in local space, so their points and curves are mapped back
				// through occTransform.
				if (replacementRendering.Count > 0 && !occTransform.IsIdentity)
				{
					List<KeyValuePair<Point3D[], ITrimmedCurve>> tmpList = new List<KeyValuePair<Point3D[], ITrimmedCurve>>();

					foreach (var kvPair in replacementRendering)
					{
						tmpList.Add(new KeyValuePair<Point3D[], ITrimmedCurve>(
							TransformPointArray(occTransform, kvPair.Key),
							kvPair.Value is null ? null : TrimmedCurve.Create(kvPair.Value, occTransform)));
					}
					replacementRendering = tmpList;
				}
				return true;
			}
			catch (System.Exception)
			{ }

			return TryGetHelper.Failed(out replacementRendering);
		}

		/// <summary>
		/// Returns the input array itself when the matrix is null or identity, so the result can
		/// share storage with the input. Otherwise it returns a new array.
		/// </summary>
		static Point3D[] TransformPointArray(Matrix matrix, Point3D[] inPoints)
		{
			if (inPoints is null)
				return null;
			if (matrix is null || matrix.IsIdentity)
				return inPoints;

			Point3D[] ans = new Point3D[inPoints.Length];
			for (int i = 0; i < ans.Length; ++i)
			{
				ans[i] = matrix * inPoints[i];
			}
			return ans;
		}

		/// <summary>
		/// Sends the polyline to the out-list overload. Each returned polyline with at least two
		/// points and distinct ends is paired with the straight segment from its first point to its
		/// last.
		/// </summary>
		static void CutIsoArcFromLineRendering(Matrix viewTransform, ITrimmedCurve trimCurve, ILine line,
			Point3D[] polyline, ILine axis, double radius, Direction startDir, Direction endDir,
			ICollection<KeyValuePair<Point3D[], ITrimmedCurve>> replacementRendering)
		{
			CutIsoArcFromPolylineRendering(viewTransform, polyline, axis,
				radius, startDir, endDir, out var replacementPolylines);
			foreach (var p in replacementPolylines)
			{
				if (p.Length >= 2)
				{
					Point3D ptStart = p[0];
					Point3D ptEnd = p[p.Length - 1];
					if (ptStart != ptEnd)
					{
						ITrimmedCurve replacementCurve = new LineSegment(ptStart, ptEnd);
						replacementRendering.Add(new KeyValuePair<Point3D[], ITrimmedCurve>(p, replacementCurve));
					}
				}
			}
		}

		/// <summary>
		/// Each returned polyline with at least two points that Circle.FindIntervalOfPolyline can
		/// place on the circle becomes the circle trimmed to that interval. Polylines it cannot
		/// place are dropped.
		/// </summary>
		static void CutIsoArcFromArcRendering(Matrix viewTransform, ITrimmedCurve trimCurve, ICircle circle,
			Point3D[] polyline, ILine axis, double radius, Direction startDir, Direction endDir,
			ICollection<KeyValuePair<Point3D[], ITrimmedCurve>> replacementRendering)
		{
			CutIsoArcFromPolylineRendering(viewTransform, polyline, axis,
				radius, startDir, endDir, out var replacementPolylines);
			foreach (var p in replacementPolylines)
			{
				if (p.Length >= 2 && Circle.FindIntervalOfPolyline(circle, p, out var interval, out var singleValuedRange))
				{
					ITrimmedCurve replacementCurve = TrimmedCurve.Create(circle, interval);
					replacementRendering.Add(new KeyValuePair<Point3D[], ITrimmedCurve>(p, replacementCurve));
				}
			}
		}

		/// <summary>
		/// Builds a clipping body from the axis and the gap directions in the uninitialized
		/// partition, and keeps the parts of the curve that it returns. Each part is paired with a
		/// fast polyline of itself.
		/// </summary>
		void CutIsoArcFromGeneralRendering(Matrix viewTransform, ITrimmedCurve trimCurve, Point3D[] polyline, ILine axis, double radius, Direction startDir, Direction endDir, ICollection<KeyValuePair<Point3D[], ITrimmedCurve>> replacementRendering)
		{
			using (new SetPartition(Partition.UNINITIALIZED))
			{
				// The directions are passed in the order end then start.
				using (ISolidBody cutShapeBody = CreateIsoArcClippingBody(axis, endDir, startDir))
				{
					if (cutShapeBody is null)
					{
						// failed, just add the original rendering
						replacementRendering.Add(new KeyValuePair<Point3D[], ITrimmedCurve>(polyline, trimCurve));
						return;
					}

					foreach (var subTrimCurve in cutShapeBody.IntersectCurve(trimCurve))
					{
						replacementRendering.Add(new KeyValuePair<Point3D[], ITrimmedCurve>(subTrimCurve.GetPolyline(PolylineAccuracy.PATHFAST), subTrimCurve));
					}
				}
			}
		}

		/// <summary>
		/// Keeps only the cut polylines and pairs each one with a null curve, because there is no
		/// source curve to trim.
		/// </summary>
		static void CutIsoArcFromPolylineRendering(Matrix viewTransform, Point3D[] polyline, ILine axis, double radius, Direction startDir, Direction endDir, ICollection<KeyValuePair<Point3D[], ITrimmedCurve>> replacementRendering)
		{
			CutIsoArcFromPolylineRendering(viewTransform, polyline, axis, radius, startDir, endDir, out var replacementPolylines);
			foreach (var p in replacementPolylines)
			{
				replacementRendering.Add(new KeyValuePair<Point3D[], ITrimmedCurve>(p, null));
			}
		}

	}
}
