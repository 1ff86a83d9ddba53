/*
 * Turns a drag of one sketch curve or point into entries on a DCMDragData, which tell the solver
 * which geometry moves, how (translation, general transform or new radius) and by which matrix.
 * The constructors fix the old and dragged trimmed curves, the solver geometry and up to three
 * matrices. The public Append methods then branch on the geometry type and call private helpers,
 * which compare old and dragged positions to decide which endpoints, centres, fit points or
 * control points get an entry. Each entry's matrix passes through DCMSketchHelper.SC2DCMMatrix
 * before it is added.
 */
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;
using System.Collections.Generic;

namespace OblaLio.DCMSketch
{
	/// <summary>
	/// Holds one drag's inputs and never changes them, so each Append call on the same instance
	/// sees the same data. Callers may run several Append methods against the same DCMDragData to
	/// add to one drag.
	/// </summary>
	public class DCMDragEvaluator
	{
		/// <summary>
		/// Curve before the drag. Endpoints, circle origin, knots and control points are read from
		/// it to find the solver proxies.
		/// </summary>
		readonly ITrimmedCurve oldTrimmedCurve;
		/// <summary>
		/// Curve after the drag, compared against oldTrimmedCurve to see what moved.
		/// </summary>
		readonly ITrimmedCurve draggedTrimmedCurveCurve;
		readonly IDCMGeometry oldCurveDCMGeometry;

		/// <summary>
		/// The drag transform. It is the matrix on most translation entries, and its rotation part
		/// decides between translation and general entries.
		/// </summary>
		private readonly Matrix transform;
		/// <summary>
		/// Applied to the old endpoints before they are compared with the dragged endpoints in
		/// MoveLine and MoveCircularArc.
		/// </summary>
		private readonly Matrix scTransform;
		/// <summary>
		/// Frame used in ProcessArcDrag to re-express endpoint translations before they are added.
		/// </summary>
		private readonly Matrix transToDCM;

		private readonly bool debug;

		/// <summary>
		/// scTransform and transToDCM are identity, as in the fuller constructor when it is given
		/// no transToDCM.
		/// </summary>
		public DCMDragEvaluator(ITrimmedCurve oldCurve, ITrimmedCurve draggedCurve, IDCMGeometry oldCurveDCMGeometry, Matrix transform)
		{
			this.oldTrimmedCurve = oldCurve;
			this.draggedTrimmedCurveCurve = draggedCurve;
			this.oldCurveDCMGeometry = oldCurveDCMGeometry;
			this.transform = transform;
			this.scTransform = Matrix.Identity;
			this.transToDCM = Matrix.Identity;
		}

		/// <summary>
		/// Passing null or omitting transToDCM gives identity for it, while scTransform is taken as
		/// given.
		/// </summary>
		public DCMDragEvaluator(ITrimmedCurve oldCurve, ITrimmedCurve draggedCurve, IDCMGeometry oldCurveDCMGeometry, Matrix transform, Matrix scTransform, Matrix transToDCM = null)
		{
			this.oldTrimmedCurve = oldCurve;
			this.draggedTrimmedCurveCurve = draggedCurve;
			this.oldCurveDCMGeometry = oldCurveDCMGeometry;
			this.transform = transform;
			this.scTransform = scTransform;
			this.transToDCM = transToDCM;

			if(transToDCM == null)
			{
				this.transToDCM = Matrix.Identity;
			}
		}

		/// <summary>
		/// Leaves both trimmed curves null, so AppendTableDragData returns at once for an instance
		/// built here. Only the selection methods, which use just the geometry and transform, do
		/// work.
		/// </summary>
		public DCMDragEvaluator(IDCMGeometry oldCurveDCMGeometry, Matrix transform)
		{
			this.oldCurveDCMGeometry = oldCurveDCMGeometry;
			this.transform = transform;
			this.oldTrimmedCurve = null;
			this.draggedTrimmedCurveCurve = null;
			this.scTransform = Matrix.Identity;
		}

		/// <summary>
		/// Table drag entry point. It returns without adding anything if dragData or either curve
		/// is null. onMove selects the endpoint-comparison helpers for lines, circles, ellipses and
		/// splines, while the other path uses radius-based entries for circles and ellipses. A
		/// spline with onMove false adds nothing.
		/// </summary>
		public void AppendTableDragData(ref DCMDragData dragData, IDCMSketchCurveProxy sketchCurveProxy, bool onMove = false)
		{
			if(dragData == null || oldTrimmedCurve == null || draggedTrimmedCurveCurve == null)
			{
				return;
			}

			// Never reassigned before the line branch, so the check on it there always passes with
			// the translation value.
			DCMDragTransform dragTransformType = DCMDragTransform.dcmDragTransformTranslation;

			switch(oldCurveDCMGeometry.Identify())
			{
				case DCMGeometryType.dcmGeomPoint:
					dragData.AddNewEntry(oldCurveDCMGeometry, DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(transform), 0);
					break;

				case DCMGeometryType.dcmGeomLine:
					{
						if(onMove)
						{
							EvaluateLineOnMove(ref dragData, sketchCurveProxy);
						}
						else
						{
							// A line not in move mode is translated whole, and both of its
							// endpoint proxies are translated by the same matrix.
							dragData.AddNewEntry(oldCurveDCMGeometry, DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(this.transform), 0);
							DCMLineProxy lineProxy = sketchCurveProxy as DCMLineProxy;
							if(lineProxy != null)
							{
								if(dragTransformType != DCMDragTransform.dcmDragTransformNotSet)
								{
									dragData.AddNewEntry(lineProxy.GetStartPoint(), DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(this.transform), 0);
									dragData.AddNewEntry(lineProxy.GetEndPoint(), DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(this.transform), 0);
								}
							}
						}
						break;
					}

				case DCMGeometryType.dcmGeomCircle:
					{
						if(onMove)
						{
							ProcessCircleOnMove(ref dragData, sketchCurveProxy);
						}
						else
						{
							bool isArc;
							// For a closed circle the entry sets the new radius. For an open arc
							// no radius entry is made, isArc comes back true, and the endpoints
							// are moved one by one instead.
							var data = GetCircleDataRadius(out isArc);
							
							if(data.validData)
							{
								dragData.AddNewEntry(data.geometry, data.transformType, data.transform, data.radius);
							}

							if(isArc)
							{
								ProcessArcDrag(ref dragData, sketchCurveProxy);
							}
						}
						break;
					}

				case DCMGeometryType.dcmGeomEllipse:
					{
						if(onMove)
						{
							dragTransformType = DCMDragTransform.dcmDragTransformTranslation;

							// A drag with rotation must go to the solver as a general transform,
							// since a pure translation entry would drop the rotation.
							if(transform.RotationElement != Matrix.Identity)
							{
								dragTransformType = DCMDragTransform.dcmDragTransformGeneral;
							}

							dragData.AddNewEntry(oldCurveDCMGeometry, dragTransformType, DCMSketchHelper.SC2DCMMatrix(transform), 0);
							return;
						}

						// Major and minor radii are checked on their own, so a drag that changes
						// only one radius adds only that entry.
						var entry = GetEllipseDataMajorRadius();
						if(entry.validData)
						{
							dragData.AddNewEntry(entry.geometry, entry.transformType, entry.transform, entry.radius);
						}

						entry = GetEllipseDataMinorRadius();
						if(entry.validData)
						{
							dragData.AddNewEntry(entry.geometry, entry.transformType, entry.transform, entry.radius);
						}

						// The ellipse centre is added with an identity matrix, which holds it in
						// place while the radius entries resize the ellipse.
						dragData.AddNewEntry(oldCurveDCMGeometry.Owner.GetCurvePointProxy(DCMPointType.dcmPointEllipseCenter, Point3D.Origin), DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(Matrix.Identity), 0);

						break;
					}

				case DCMGeometryType.dcmGeomSpline:
					if(onMove)
					{
						ProcessSplineMove(ref dragData, sketchCurveProxy);
					}

					break;

				default:
					dragData.AddNewEntry(oldCurveDCMGeometry, DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(this.transform), 0);
					break;
			}
		}

		/// <summary>
		/// Decides how an arc moves from MoveCircularArc. If both old endpoints, after scTransform,
		/// meet the dragged endpoints, the circle and both endpoint proxies are translated
		/// together. If not, a drag with rotation adds nothing, and otherwise one point proxy is
		/// translated.
		/// </summary>
		private void ProcessCircleOnMove(ref DCMDragData dragData, IDCMSketchCurveProxy curveProxy)
		{
			IDCMGeometry start = null, end = null, center;

			if(MoveCircularArc(curveProxy, out center))
			{
				dragData.AddNewEntry(oldCurveDCMGeometry, DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(this.transform), 0);

				// The endpoint proxies are looked up by type and by the untransformed old
				// positions. A missing start point stops the method after the circle entry has
				// already been added.
				start = curveProxy.GetCurvePointProxy(DCMPointType.dcmPointCircleStart, oldTrimmedCurve.StartPoint);

				if(start == null)
				{
					return;
				}

				end = curveProxy.GetCurvePointProxy(DCMPointType.dcmPointCircleEnd, oldTrimmedCurve.EndPoint);

				dragData.AddNewEntry(start, DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(this.transform), 0);
				dragData.AddNewEntry(end, DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(this.transform), 0);
			}
			else
			{
				if(transform.RotationElement != Matrix.Identity)
				{
					return;
				}

				// No endpoint matched, so the circle centre proxy, found by the old circle's
				// origin, becomes the point that is translated.
				if(center == null)
				{
					var oldC = oldTrimmedCurve.GetGeometry<ICircle>();
					center = curveProxy.GetCurvePointProxy(DCMPointType.dcmPointCircleCenter, oldC.Origin);
				}

				dragData.AddNewEntry(center, DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(this.transform), 0);

				return;
			}
		}

		/// <summary>
		/// Needs both curves to be splines with equal knot counts, and the proxy to be a spline
		/// proxy, or it adds nothing. With rotation the whole curve gets one general entry.
		/// Otherwise only fit points and control points that moved are translated, each by the full
		/// drag transform.
		/// </summary>
		private void ProcessSplineMove(ref DCMDragData dragData, IDCMSketchCurveProxy curveProxy)
		{
			ISpline p_oldSpline = oldTrimmedCurve.GetGeometry<ISpline>();
			ISpline p_dragSpline = draggedTrimmedCurveCurve.GetGeometry<ISpline>();
			if(p_oldSpline == null || p_dragSpline == null)
			{
				return;
			}

			if(p_oldSpline.KnotCount != p_dragSpline.KnotCount)
			{
				return;
			}

			IDCMSplineProxy splineProxy = curveProxy as IDCMSplineProxy;
			if(splineProxy == null)
			{
				return;
			}

			// With rotation, no fit point or control point entries are made, because the single
			// general entry is the only one added before returning.
			if(!transform.RotationElement.IsIdentity)
			{
				// it is diffcult to factor in rotation since the dcm matrices for bsplines are relative to the dcm plane
				// we cannot simply apply the rotation for knots since they will tweak the control points only non-symmetrically
				dragData.AddNewEntry(splineProxy.GetCurveProxy, DCMDragTransform.dcmDragTransformGeneral, DCMSketchHelper.SC2DCMMatrix(transform), 0);
				return;
			}

			var oldKnots = p_oldSpline.GetPoints();
			for(int i = 0; i < oldKnots.Count; i++)
			{
				Point3D oldKnot = oldKnots[i];

				// A translation matrix built from the displacement is identity exactly when the
				// point has not moved, and unmoved points are skipped.
				if(Matrix.CreateTranslation(p_dragSpline.GetPoints()[i] - oldKnot).IsIdentity)
				{
					continue;
				}

				// Proxies are looked up by position in the solver plane, so the old knot is mapped
				// through the curve's TransformToDCMPlane first.
				Point3D oldKnotInDcmRelativeCoords = curveProxy.GetISketchCurve.TransformToDCMPlane * oldKnot;
				IDCMGeometry geometry = splineProxy.GetCurvePointProxy(DCMPointType.dcmPointSplineFit, oldKnotInDcmRelativeCoords);

				// Some end knots are not found as fit points. For the first or last index the
				// lookup is retried as the spline start or end point. With a single knot, index 0
				// is also the last, so the end lookup runs and its result replaces the start
				// result.
				if(geometry == null)
				{
					if(i == 0)
					{
						geometry = splineProxy.GetCurvePointProxy(DCMPointType.dcmPointSplineStart, oldKnotInDcmRelativeCoords);
					}

					if(i == oldKnots.Count - 1)
					{
						geometry = splineProxy.GetCurvePointProxy(DCMPointType.dcmPointSplineEnd, oldKnotInDcmRelativeCoords);
					}
				}

				if(geometry != null)
				{
					dragData.AddNewEntry(geometry, DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(transform), 0);
				}
			}

			NurbsData old_nurbsData;
			IList<ControlPoint> old_cvs;
			DCMSketchHelper.GetBSplineData(p_oldSpline).GetNurbsData(out old_nurbsData, out old_cvs);

			NurbsData drag_nurbsData;
			IList<ControlPoint> drag_cvs;
			DCMSketchHelper.GetBSplineData(p_dragSpline).GetNurbsData(out drag_nurbsData, out drag_cvs);

			// Uses the old list's indices to read drag_cvs, so the dragged spline must have at
			// least as many control points as the old one. The equal knot count check above does
			// not test this.
			for(int i = 0; i < old_cvs.Count; i++)
			{
				ControlPoint old_cv = old_cvs[i];
				if(Matrix.CreateTranslation(drag_cvs[i].Position - old_cv.Position).IsIdentity)
				{
					continue;
				}

				Point3D old_cv_inDCMCoords = curveProxy.GetISketchCurve.TransformToDCMPlane * old_cv.Position;
				IDCMGeometry control_geometry = splineProxy.GetCurvePointProxy(DCMPointType.dcmPointSplineControl, old_cv_inDCMCoords);

				if(control_geometry != null)
				{
					dragData.AddNewEntry(control_geometry, DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(transform), 0);
				}
			}
		}

		/// <summary>
		/// Selection drag of a line. It returns unless the geometry is a line. For each circular
		/// pattern on the line whose members are all neither well-defined nor fixed, the pattern
		/// centre is translated as well. Then the line and, when the proxy is a DCMLineProxy, both
		/// endpoints are translated.
		/// </summary>
		public void AppendSelectionDragDataForLine(ref DCMDragData dragData, IDCMSketchCurveProxy sketchCurveProxy)
		{
			if(dragData == null)
			{
				return;
			}

			if(oldCurveDCMGeometry.Identify() != DCMGeometryType.dcmGeomLine)
			{
				return;
			}

			List<IHasDCMPatternAngle> patterns =
			oldCurveDCMGeometry.GetConstraints().Where(patternCon => patternCon.Identify() == DCMConstraintType.dcmConstraintPatterned).OfType<IHasDCMPatternAngle>().ToList();

			if(!patterns.IsEmpty())
			{
				foreach(IHasDCMPatternAngle patternAngle in patterns)
				{
					DCMCircularPattern circPattern = patternAngle as DCMCircularPattern;
					if(circPattern != null)
					{
						bool allFree = true;
						// One well-defined or fixed member is enough to leave the pattern centre
						// where it is.
						for(int i = 0; i < circPattern.GetNumGeoms(); i++)
						{
							var geom = circPattern.GetGeom(i);

							if(geom.GetStatus() == DCMNodeStatus.dcmNodeStatusWellDefined || geom.GetStatus() == DCMNodeStatus.dcmNodeStatusFixed)
							{
								allFree = false;
								break;
							}
						}

						if(allFree)
						{
							var center = circPattern.Center;
							dragData.AddNewEntry(center, DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(this.transform), 0);
						}
					}
				}
			}

			dragData.AddNewEntry(oldCurveDCMGeometry, DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(this.transform), 0);

			DCMLineProxy lineProxy = sketchCurveProxy as DCMLineProxy;
			if(lineProxy == null)
			{
				return;
			}

			dragData.AddNewEntry(lineProxy.GetStartPoint(), DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(transform), 0);
			dragData.AddNewEntry(lineProxy.GetEndPoint(), DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(transform), 0);
		}

		/// <summary>
		/// Selection drag of a free point, which is any point neither well-defined nor fixed. The
		/// point is always translated. Points on ellipses and points in patterns add further
		/// entries below.
		/// </summary>
		public void AppendSelectionDragDataForPoint(ref DCMDragData dragData)
		{
			if(dragData == null)
			{
				return;
			}

			if(oldCurveDCMGeometry.Identify() != DCMGeometryType.dcmGeomPoint || oldCurveDCMGeometry.GetStatus() == DCMNodeStatus.dcmNodeStatusWellDefined ||
				oldCurveDCMGeometry.GetStatus() == DCMNodeStatus.dcmNodeStatusFixed)
			{
				return;
			}

			dragData.AddNewEntry(oldCurveDCMGeometry, DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(this.transform), 0);

			if((oldCurveDCMGeometry.Owner is DCMEllipseProxy))
			{
				// Identity is tested by reference against the owner's centre proxy. Dragging the
				// centre also translates every axis point that is still under-defined, so the
				// ellipse can move with it.
				if((object)oldCurveDCMGeometry == oldCurveDCMGeometry.Owner.GetCurvePointProxy(DCMPointType.dcmPointEllipseCenter, Point3D.Origin))
				{
					IDCMGeometry radPoint = oldCurveDCMGeometry.Owner.GetCurvePointProxy(DCMPointType.dcmPointEllipseMajorFirst, Point3D.Origin);
					if(radPoint.GetStatus() == DCMNodeStatus.dcmNodeStatusUnderDefined)
					{
						dragData.AddNewEntry(radPoint, DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(this.transform), 0);
					}

					radPoint = oldCurveDCMGeometry.Owner.GetCurvePointProxy(DCMPointType.dcmPointEllipseMajorSecond, Point3D.Origin);
					if(radPoint.GetStatus() == DCMNodeStatus.dcmNodeStatusUnderDefined)
					{
						dragData.AddNewEntry(radPoint, DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(this.transform), 0);
					}

					radPoint = oldCurveDCMGeometry.Owner.GetCurvePointProxy(DCMPointType.dcmPointEllipseMinorFirst, Point3D.Origin);
					if(radPoint.GetStatus() == DCMNodeStatus.dcmNodeStatusUnderDefined)
					{
						dragData.AddNewEntry(radPoint, DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(this.transform), 0);
					}

					radPoint = oldCurveDCMGeometry.Owner.GetCurvePointProxy(DCMPointType.dcmPointEllipseMinorSecond, Point3D.Origin);
					if(radPoint.GetStatus() == DCMNodeStatus.dcmNodeStatusUnderDefined)
					{
						dragData.AddNewEntry(radPoint, DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(this.transform), 0);
					}
				}
				else
				{
					// Dragging an axis point holds an under-defined centre in place with an
					// identity matrix.
					var center = oldCurveDCMGeometry.Owner.GetCurvePointProxy(DCMPointType.dcmPointEllipseCenter, Point3D.Origin);

					if(center.GetStatus() == DCMNodeStatus.dcmNodeStatusUnderDefined)
					{
						dragData.AddNewEntry(center, DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(Matrix.Identity), 0);
					}

					// A major-axis point pins the minor radius at its current value, and a
					// minor-axis point pins the major radius, so only the dragged axis changes.
					// Both branches use the result of the DCMEllipse cast with no null check.
					if((object)oldCurveDCMGeometry == oldCurveDCMGeometry.Owner.GetCurvePointProxy(DCMPointType.dcmPointEllipseMajorFirst, Point3D.Origin) ||
						(object)oldCurveDCMGeometry == oldCurveDCMGeometry.Owner.GetCurvePointProxy(DCMPointType.dcmPointEllipseMajorSecond, Point3D.Origin))
					{
						DCMEllipse eol = oldCurveDCMGeometry.Owner.GetCurveProxy as DCMEllipse;
						dragData.AddNewEntry(eol, DCMDragTransform.dcmDragTransformMinorRadius, DCMSketchHelper.SC2DCMMatrix(Matrix.Identity), eol.MinorRadius);
					}
					else
						if((object)oldCurveDCMGeometry == oldCurveDCMGeometry.Owner.GetCurvePointProxy(DCMPointType.dcmPointEllipseMinorFirst, Point3D.Origin) ||
							(object)oldCurveDCMGeometry == oldCurveDCMGeometry.Owner.GetCurvePointProxy(DCMPointType.dcmPointEllipseMinorSecond, Point3D.Origin))
					{
						DCMEllipse eol = oldCurveDCMGeometry.Owner.GetCurveProxy as DCMEllipse;
						dragData.AddNewEntry(eol, DCMDragTransform.dcmDragTransformMajorRadius, DCMSketchHelper.SC2DCMMatrix(Matrix.Identity), eol.MajorRadius);
					}
				}
			}

			// Patterned members are added only when the owner is a DCMPointProxy. Each member that
			// is a point and neither well-defined nor fixed is translated by the same drag
			// transform, which can include the dragged point again.
			var patterns = oldCurveDCMGeometry.GetConstraints().Where(patternCon => patternCon.Identify() == DCMConstraintType.dcmConstraintPatterned).ToList();

			if((oldCurveDCMGeometry.Owner is DCMPointProxy) && !patterns.IsEmpty())
			{
				foreach(IDCMConstraint pattern in patterns)
				{
					for(int i = 0; i < pattern.GetNumGeoms(); i++)
					{
						var geom = pattern.GetGeom(i);

						if(geom.Identify().Equals(DCMGeometryType.dcmGeomPoint) && geom.GetStatus() != DCMNodeStatus.dcmNodeStatusWellDefined && geom.GetStatus() != DCMNodeStatus.dcmNodeStatusFixed)
						{
							dragData.AddNewEntry(geom, DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(transform), 0);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns an invalid entry when either curve is not a Circle. If the old start and end are
		/// farther apart than LengthAccuracy, the curve is an arc: doMove is set and the entry is
		/// invalid. For a full circle, where start meets end, the entry sets the radius to the
		/// dragged circle's radius, for example 5 if the dragged circle has radius 5.
		/// </summary>
		private SingleDragDataEntry GetCircleDataRadius(out bool doMove)
		{
			doMove = false;
			Circle oldC = oldTrimmedCurve.Curve as Circle;
			Circle newC = draggedTrimmedCurveCurve.Curve as Circle;

			if(oldC == null || newC == null)
			{
				return new SingleDragDataEntry();
			}

			if(!oldTrimmedCurve.StartPoint.IsInVicinity(oldTrimmedCurve.EndPoint, Accuracy.LengthAccuracy))
			{
				doMove = true;
				return new SingleDragDataEntry();
			}

			return new SingleDragDataEntry(oldCurveDCMGeometry, DCMDragTransform.dcmDragTransformRadius, DCMSketchHelper.SC2DCMMatrix(Matrix.Identity), newC.Radius);
		}

		/// <summary>
		/// Finds the dragged ellipse's radius along the proxy's own X axis. If the proxy DirX is
		/// not parallel to the dragged DirX mapped into the solver plane, the axes have swapped and
		/// the dragged minor radius is used. Example: the old ellipse has major 4 and minor 2, and
		/// the dragged one is turned 90 degrees with major 5 and minor 3. DirX is not parallel, so
		/// the value is 3, which differs from 4, and an entry with 3 is made.
		/// </summary>
		private SingleDragDataEntry GetEllipseDataMajorRadius()
		{
			Ellipse oldEll = oldTrimmedCurve.Curve as Ellipse;
			Ellipse newEll = draggedTrimmedCurveCurve.Curve as Ellipse;
			if(oldEll == null || newEll == null)
			{
				return new SingleDragDataEntry();
			}

			DCMEllipseProxy ellProxy = oldCurveDCMGeometry.Owner as DCMEllipseProxy;
			if(ellProxy == null)
			{
				return new SingleDragDataEntry();
			}

			double newMajorRadius = newEll.MajorRadius;

			if(!ellProxy.DirX.IsParallelTo(ellProxy.GetISketchCurve.TransformToDCMPlane * newEll.DirX))
			{
				newMajorRadius = newEll.MinorRadius;
			}

			// Exact floating-point inequality. Any change at all gives an entry, and an unchanged
			// radius gives an invalid entry.
			if(oldEll.MajorRadius != newMajorRadius)
			{
				return new SingleDragDataEntry(oldCurveDCMGeometry, DCMDragTransform.dcmDragTransformMajorRadius, DCMSketchHelper.SC2DCMMatrix(Matrix.Identity), newMajorRadius);
			}

			return new SingleDragDataEntry();
		}

		/// <summary>
		/// Same as the major-radius method but along DirY. A swapped axis takes the dragged major
		/// radius, and an entry is made only when the result differs exactly from the old minor
		/// radius.
		/// </summary>
		private SingleDragDataEntry GetEllipseDataMinorRadius()
		{
			Ellipse oldEll = oldTrimmedCurve.Curve as Ellipse;
			Ellipse newEll = draggedTrimmedCurveCurve.Curve as Ellipse;

			if(oldEll == null || newEll == null)
			{
				return new SingleDragDataEntry();
			}

			DCMEllipseProxy ellProxy = oldCurveDCMGeometry.Owner as DCMEllipseProxy;
			if(ellProxy == null)
			{
				return new SingleDragDataEntry();
			}

			double newMinorRadius = newEll.MinorRadius;

			if(!ellProxy.DirY.IsParallelTo(ellProxy.GetISketchCurve.TransformToDCMPlane * newEll.DirY))
			{
				newMinorRadius = newEll.MajorRadius;
			}

			if(oldEll.MinorRadius != newMinorRadius)
			{
				return new SingleDragDataEntry(oldCurveDCMGeometry, DCMDragTransform.dcmDragTransformMinorRadius, DCMSketchHelper.SC2DCMMatrix(Matrix.Identity), newMinorRadius);
			}

			return new SingleDragDataEntry();
		}

		/// <summary>
		/// If both line endpoints match after scTransform, the line and both endpoints are
		/// translated. If only one matches, MoveLine returns that endpoint's proxy, and it alone
		/// gets an entry, general when the transform has rotation. If neither matches, nothing is
		/// added.
		/// </summary>
		private void EvaluateLineOnMove(ref DCMDragData dragData, IDCMSketchCurveProxy sketchCurveProxy)
		{
			IDCMGeometry geometoMove;
			if(MoveLine(sketchCurveProxy, out geometoMove))
			{
				dragData.AddNewEntry(oldCurveDCMGeometry, DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(this.transform), 0);

				DCMLineProxy lineProxy = sketchCurveProxy as DCMLineProxy;
				if(lineProxy != null)
				{
					dragData.AddNewEntry(lineProxy.GetStartPoint(), DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(this.transform), 0);
					dragData.AddNewEntry(lineProxy.GetEndPoint(), DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(this.transform), 0);
				}
			}
			else
			{
				if(geometoMove == null)
				{
					return;
				}

				DCMDragTransform transformType;

				transformType = DCMDragTransform.dcmDragTransformTranslation;

				if(transform.RotationElement != Matrix.Identity)
				{
					transformType = DCMDragTransform.dcmDragTransformGeneral;
				}

				dragData.AddNewEntry(geometoMove, transformType, DCMSketchHelper.SC2DCMMatrix(this.transform), 0);
			}
		}

		/// <summary>
		/// Returns true only when both old endpoints, after scTransform, equal the dragged
		/// endpoints under the Point3D equality operator. When only one matches, its proxy is
		/// returned through pointToMove. If the checks somehow hit both, the end check would come
		/// last and win. A non-line proxy gives false and null.
		/// </summary>
		private bool MoveLine(IDCMSketchCurveProxy sketchCurveProxy, out IDCMGeometry pointToMove)
		{
			pointToMove = null;

			DCMLineProxy lineProxy = sketchCurveProxy as DCMLineProxy;
			if(lineProxy == null)
			{
				return false;
			}

			Point3D TrimmedStartPoint = scTransform * oldTrimmedCurve.StartPoint;
			Point3D TrimmedEndPoint = scTransform * oldTrimmedCurve.EndPoint;

			if(TrimmedStartPoint == draggedTrimmedCurveCurve.StartPoint && TrimmedEndPoint == draggedTrimmedCurveCurve.EndPoint)
			{
				return true;
			}

			if(TrimmedStartPoint == draggedTrimmedCurveCurve.StartPoint)
			{
				pointToMove = lineProxy.GetStartPoint();
			}

			if(TrimmedEndPoint == draggedTrimmedCurveCurve.EndPoint)
			{
				pointToMove = lineProxy.GetEndPoint();
			}

			return false;
		}

		/// <summary>
		/// Same comparison as MoveLine, but endpoint proxies are looked up on the curve proxy by
		/// circle start or end type, at the transformed old position rather than the untransformed
		/// one.
		/// </summary>
		private bool MoveCircularArc(IDCMSketchCurveProxy sketchCurveProxy, out IDCMGeometry pointToMove)
		{
			pointToMove = null;

			Point3D TrimmedStartPoint = scTransform * oldTrimmedCurve.StartPoint;
			Point3D TrimmedEndPoint = scTransform * oldTrimmedCurve.EndPoint;

			if(TrimmedStartPoint == draggedTrimmedCurveCurve.StartPoint && TrimmedEndPoint == draggedTrimmedCurveCurve.EndPoint)
			{
				return true;
			}

			if(TrimmedStartPoint == draggedTrimmedCurveCurve.StartPoint)
			{
				pointToMove = sketchCurveProxy.GetCurvePointProxy(DCMPointType.dcmPointCircleStart, TrimmedStartPoint);
			}

			if(TrimmedEndPoint == draggedTrimmedCurveCurve.EndPoint)
			{
				pointToMove = sketchCurveProxy.GetCurvePointProxy(DCMPointType.dcmPointCircleEnd, TrimmedEndPoint);
			}

			return false;
		}

		/// <summary>
		/// Translates each arc endpoint by its own displacement from old to dragged, so the two
		/// ends can move by different amounts. A missing start or end proxy means no entries are
		/// added and false is returned.
		/// </summary>
		private bool ProcessArcDrag(ref DCMDragData dragData, IDCMSketchCurveProxy curveProxy)
		{
			IDCMGeometry start = curveProxy.GetCurvePointProxy(DCMPointType.dcmPointCircleStart, oldTrimmedCurve.StartPoint);
			if(start == null)
			{
				return false;
			}

			IDCMGeometry end = curveProxy.GetCurvePointProxy(DCMPointType.dcmPointCircleEnd, oldTrimmedCurve.EndPoint);
			if(end == null)
			{
				return false;
			}

			Matrix startPointDragTransform = Matrix.CreateTranslation(this.draggedTrimmedCurveCurve.StartPoint - this.oldTrimmedCurve.StartPoint);
			Matrix endPointDragTransform = Matrix.CreateTranslation(this.draggedTrimmedCurveCurve.EndPoint - this.oldTrimmedCurve.EndPoint);

			// Conjugating by transToDCM re-expresses each sketch-space translation in the frame
			// transToDCM maps to. With the identity default the translation passes through
			// unchanged.
			Matrix startPointTransToDCM = transToDCM * startPointDragTransform * transToDCM.Inverse;
			Matrix endPointTransToDCM = transToDCM * endPointDragTransform * transToDCM.Inverse;

			dragData.AddNewEntry(start, DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(startPointTransToDCM), 0);
			dragData.AddNewEntry(end, DCMDragTransform.dcmDragTransformTranslation, DCMSketchHelper.SC2DCMMatrix(endPointTransToDCM), 0);

			return true;
		}

		/// <summary>
		/// Result of the radius helpers. validData is true only when the four-argument constructor
		/// was used, and callers add the entry only then.
		/// </summary>
		internal class SingleDragDataEntry
		{
			public IDCMGeometry geometry
			{
				get;
				private set;
			}

			public DCMDragTransform transformType
			{
				get;
				private set;
			}

			public double[] transform
			{
				get;
				private set;
			}

			public double radius
			{
				get;
				private set;
			}

			public bool validData
			{
				get;
				private set;
			}

			public SingleDragDataEntry(IDCMGeometry geometry, DCMDragTransform transformType, double[] transform, double radius)
			{
				this.geometry = geometry;
				this.transformType = transformType;
				this.transform = transform;
				this.radius = radius;

				this.validData = true;
			}

			/// <summary>
			/// Marks no change. The other properties keep their defaults and are not read, because
			/// callers check validData first.
			/// </summary>
			public SingleDragDataEntry()
			{
				this.validData = false;
			}
		}
	}
}
