/*
 * Moves one end of a sketch curve to a dragged point, either re-trimming the curve or reshaping
 * it. TryGetValue resolves the destination and looks up the latest curve. Curves whose sketch
 * geometry has a frame are re-trimmed at the drag point. For other curves, a vertex point snap
 * keeps the curve as it is. Otherwise DragEndPoint reshapes the curve by its type: a line is
 * re-aimed, a circle resized, a spline has its first or last point moved, and any other curve is
 * left as it is. An optional other-end point pins the opposite end of a line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
	
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Modeler;

namespace OblaLio.Sketch.DraggingOperations
{
	/// <summary>
	/// A struct represeting retriming the end of a curve (how much to include and exlude the entire curve)
	/// </summary>
	internal struct RetrimEndPoint : ICurveDraggingOperation, IDraggedCurveEvaluator<IList<ITrimmedCurve>>	
	{
		private readonly EndPoint endPoint;
		/// <summary>
		/// This optional fixed position for the opposite end is read only by the line branch of
		/// DragEndPoint.
		/// </summary>
		private readonly Point3D? otherEnd;
		private readonly ISketchCurve curve;
		private readonly IDraggedCurveEvaluator<Point3D> destination;
		
		public RetrimEndPoint(
			EndPoint endPoint,
			ISketchCurve curve,
			IDraggedCurveEvaluator<Point3D> destination)
		{
			this.endPoint = endPoint;
			this.otherEnd = null;
			this.curve = curve;
			this.destination = destination;
		}
		
		public RetrimEndPoint(
			EndPoint endPoint,
			Point3D? otherEnd,
			ISketchCurve curve,
			IDraggedCurveEvaluator<Point3D> destination) : this(endPoint, curve, destination)
		{
			// The chained constructor sets every field with a null other end, and this line then
			// overrides it.
			this.otherEnd = otherEnd;
		}
		
		public IList<ISketchCurve> AffectedCurves
		{
			get
			{
				return ListHelper.Create(curve);
			}
		}
		
		public IGeometryMapping GetPointMapping(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues)
		{
			// this method is only used when our drag point is a subset of the original geometry
			return null;
		}
		
		public ISketchCurve[] DependsOnCurves
		{
			get
			{
				return destination.DependsOnCurves;
			}
		}
		
		public bool TryGetValue(
			IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues,
			out IList<ITrimmedCurve> result)
		{
			Point3D dragPoint;
			if (!destination.TryGetValue(latestCurveValues, out dragPoint))
			{
				return TryGetHelper.FailedList(out result);
			}
			
			ITrimmedCurve nextCurve = latestCurveValues[curve];
			// A null latest curve counts as success with a null result, unlike the final check.
			if (nextCurve == null)
			{
				result = null;
				return true;
			}

			// The test uses the sketch curve's own stored geometry, not the latest value that gets
			// re-trimmed.
			if (curve.TrimmedCurve.IsGeometry<IHasFrameGeometry>())
			{
				result = ListHelper.Create(TrimmedCurve.Retrim(nextCurve, dragPoint, endPoint.IsStart));
			}
			else
			{
				if (destination is VertexLocation)
				{
					VertexLocation val = (VertexLocation)destination;
					Point3D snapPoint;
					bool ptSnap;
					if (val.TryGetInPlanePoint(latestCurveValues, nextCurve, out snapPoint, out ptSnap))
					{
						if (ptSnap)
						{
							result = ListHelper.Create(nextCurve);
							return true;
						}
					}
				}

				Point3D? snappedEnd = null;
				if (otherEnd.HasValue)
				{
					snappedEnd = otherEnd.Value;
				}
				result = ListHelper.Create(DragEndPoint(nextCurve, dragPoint, snappedEnd, endPoint.IsStart));
			}
			return result != null;
		}
		
		/// <summary>
		/// Get the dragged version of a trimmed curve
		/// </summary>
		private static ITrimmedCurve DragEndPoint(ITrimmedCurve tcurve, Point3D dragPoint, Point3D? otherEnd, bool isStart)
		{
			// For lines, the dragged end moves to dragPoint, and otherEnd, when given, pins the
			// opposite end. staticPt is whichever end does not move.
			ILine line = tcurve.GetCurve<ILine>();
			if (line != null)
			{
				Point3D start = tcurve.StartPoint;
				Point3D end = tcurve.EndPoint;
				Point3D staticPt;
				if (isStart)
				{
					start = dragPoint;
					if (otherEnd.HasValue)
					{
						end = otherEnd.Value;
					}
					staticPt = end;
				}
				else
				{
					end = dragPoint;
					if (otherEnd.HasValue)
					{
						start = otherEnd.Value;
					}
					staticPt = start;
				}
				
				line = Line.Create(line.Origin,line.Direction);
				Vector lineVec = end - start;
				Direction dir = lineVec.Direction;
				
				// Off the line, the origin is rotated about an axis through the static end by the
				// angle between the old and new directions. For example, directions 90 degrees
				// apart have a dot product of 0, and Acos gives pi/2. The new line then runs along
				// dir.
				if (!line.ContainsPoint(dragPoint))
				{
					
					Vector cledVec = Vector.Cross(line.Direction,dir);
					
					line = Line.Create(
						Matrix.CreateRotationAboutAxis(
						Line.Create(staticPt,cledVec.Direction),
						Math.Acos(Vector.Dot(dir,line.Direction))) * line.Origin,
						dir);
				}
				else if (isStart && !dir.IsZero)
				{
					// When a start dragged along the line has a non-zero direction, the new origin
					// sits tcurve.Length behind the static end along dir.
					line = Line.Create(staticPt - (dir * tcurve.Length), dir);
				}
				
				// param1 belongs to the start-side point and param2 to the end-side point, both
				// projected onto the rebuilt line.
				double param1 = line.ProjectPoint(isStart ?
					dragPoint : staticPt).Param;
				
				double param2 = line.ProjectPoint(isStart ? staticPt :
					dragPoint).Param;
				
				// Parameters that run backwards flip the line and negate both values so the
				// interval still increases. For example, param1 5 and param2 2 become the reversed
				// line with the interval from -5 to -2.
				if (!Accuracy.LengthIsNegative(param2-param1))
				{
					return TrimmedCurve.Create(line,new Interval(param1, param2));
				}
				else
				{
					return TrimmedCurve.Create(line.Reverse, new Interval(-param1,-param2));
				}
			}
			else if (tcurve.IsGeometry<ICircle>())
			{
				// The circle keeps its center and axes, and its radius becomes the distance to the
				// drag point. For example, with the center at the origin, a drag to (3,4,0) gives
				// radius 5. The end is then re-trimmed at that point.
				ICircle arc = (ICircle) tcurve.Curve;
				Point3D orig = arc.Origin;
				Direction dirX = arc.DirX;
				Direction dirY = arc.DirY;
				Vector dragVector = dragPoint - arc.Origin;
				
				return TrimmedCurve.Retrim(new TrimmedCurve(
					new Circle(orig, dirX, dirY, dragVector.Magnitude),
					tcurve.Interval),
					dragPoint,
					isStart);
			}
			else if (tcurve.IsGeometry<ISpline>())
			{
				// The start drags index 0 and the end drags the last index. For example, a spline
				// with 6 points drags index 5.
				Point3D[] points = ((ISpline)tcurve.Curve).GetPoints().ToArray();

				if (isStart)
				{
					return SplineCurve.DragSplinePoint(tcurve, 0, dragPoint);
				}
				else
				{
					return SplineCurve.DragSplinePoint(tcurve, points.Length - 1, dragPoint);
				}
			}
			else
			{
				// Curve types other than line, circle and spline come back unchanged.
				return tcurve;
			}
		}
		
		public override string ToString()
		{
			return SketchDragHelper.DraggingOperationToString(this);
		}   
	}
}
