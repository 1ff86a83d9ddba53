/*
 * Drags one end of a line while its other end stays tangent to a second curve. TryGetValue first
 * resolves the destination point, the second curve and the dragged line from the latest values,
 * and fails if any is missing. If the second curve is planar and the destination lies off its
 * plane, a copy is tilted toward the destination. TangencyHelper then finds the new tangent point
 * on that curve. The line is rebuilt between destination and tangent point, with the dragged end
 * keeping its role as start or end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;
	
namespace OblaLio.Sketch.DraggingOperations
{
	internal struct DragLineOtherEndTangent : ICurveDraggingOperation, IDraggedCurveEvaluator<IList<ITrimmedCurve>>
	{
		private readonly ICurvePoint dragEnd;
		private readonly ICurveRelationship otherEndRelationship;
		private readonly IDraggedCurveEvaluator<Point3D> destination;
		
		public DragLineOtherEndTangent(
			ICurveRelationship otherEndRelationship,
			ICurvePoint dragEnd,
			IDraggedCurveEvaluator<Point3D> destination)
		{
			this.otherEndRelationship =otherEndRelationship;
			this.destination =destination;
			this.dragEnd =dragEnd;
		}

		public IList<ISketchCurve> AffectedCurves
		{
			get
			{
				return ListHelper.Create(dragEnd.Parent);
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
				// The tangent point is recomputed from the second curve's latest value, so it is
				// evaluated along with the destination's own dependencies.
				return Walk.Over(
					destination.DependsOnCurves,
					otherEndRelationship.SecondCurve).ToArray();
			}
		}
		
		public bool TryGetValue(
			IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues,
			out IList<ITrimmedCurve> result)
		{
			EndPoint endPt = dragEnd.Evaluation as EndPoint;
			ITrimmedCurve draggedCurve, lastcurve;
			Point3D destinationPt;
			// Any missing input fails the whole drag through TryGetHelper.FailedList before any
			// geometry is built.
			if (!destination.TryGetValue(latestCurveValues, out destinationPt) ||
				!latestCurveValues.TryGetValue(otherEndRelationship.SecondCurve, out lastcurve) ||
				!latestCurveValues.TryGetValue(dragEnd.Parent, out draggedCurve))
			{
        return TryGetHelper.FailedList(out result);
			}
			
			if (destination is VertexLocation)
			{
				VertexLocation location = (VertexLocation) destination;
				Point3D fixedPoint;
				bool ptSnap;
				if (location.TryGetInPlanePoint(latestCurveValues, draggedCurve, out fixedPoint, out ptSnap))
				{
					// A point snap returns the dragged line unchanged and ends the operation.
					if (ptSnap)
					{
						result = ListHelper.Create(draggedCurve);
						return true;
					}
				}
			}

			// The dictionary may hold a null entry for the second curve, and no tangent can be
			// found on it.
			if (lastcurve == null)
			{
				return TryGetHelper.FailedList(out result);
      }
			IPlane plane;
			if (TrimmedCurve.IsPlanarTrimmedCurve(lastcurve, out plane))
			{
				if (!plane.ContainsPoint(destinationPt))
				{
					ITrimmedCurveEvaluation clone =
						((ITrimmedCurveEvaluation)otherEndRelationship.SecondCurveEvaluation.Clone(lastcurve));
					// vec is the destination's offset straight out of the plane, vec1 runs from
					// the tangent point to the dragged end, and v is that arm lifted by the
					// offset. For example, vec1 of length 3 and an offset of 4 give v of length 5
					// and a cross product of length 12, so the sine is 12/15 = 0.8.
					Vector vec = destinationPt - plane.ProjectPoint(destinationPt).Point;
					Vector vec1 = dragEnd.Point - otherEndRelationship.SecondCurveEvaluation.Point;
					Vector v = vec1 + vec;
					// The sine of the rotation angle is the magnitude of this cross product divided by
					// the lengths of both vectors, so Asin gets a value in [-1, 1].
					Vector axis = Vector.Cross(vec1, v);
					Matrix m = Matrix.CreateRotationAboutAxis(new Line(
						clone.Point,
						axis.Direction),
						Math.Asin(Math.Min(1.0, axis.Magnitude / (vec1.Magnitude * v.Magnitude))));
					// Only the local lastcurve now refers to the rotated curve; the dictionary
					// entry is not reassigned.
					lastcurve = TrimmedCurve.Create(lastcurve,m);
				}
			}
			// The ticket starts from the relationship's tangent evaluation and the current
			// dragged-end point. The search runs on the curve assigned next, which may be the
			// rotated one.
			TangencyHelper.TangentTicket ticket =
				new TangencyHelper.TangentTicket(
				otherEndRelationship.SecondCurveEvaluation,
				dragEnd.Point);
			
			ticket.curve = lastcurve;
			
			if (!TangencyHelper.GetTangentPosition(destinationPt, ref ticket))
			{
				return TryGetHelper.FailedList(out result);
			}
			
			// The segment keeps the line's orientation: a dragged start runs from the destination
			// to the tangent point, and a dragged end runs the other way.
			if (endPt.IsStart)
			{
				result = ListHelper.Create(LineSegment.Create(destinationPt, ticket.ResultPoint) as ITrimmedCurve);
			}
			else
			{
            result = ListHelper.Create(LineSegment.Create(ticket.ResultPoint, destinationPt) as ITrimmedCurve);
            }
			return true;
		}

		
		public override string ToString()
		{
			return SketchDragHelper.DraggingOperationToString(this);
		}   
	}
}
