/*
 * Rebuilds a line that must stay tangent to a first curve while its other end point is moved. The
 * line is the relationship's second curve, and it is the only affected curve. It depends only on
 * the first curve. TryGetValue resolves the other end and the latest first curve, and
 * TangencyHelper finds the tangent point from that end. The new segment joins the two points, with
 * its orientation taken from the line's existing tangent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;
	
namespace OblaLio.Sketch.DraggingOperations
{
	internal struct DragLineOurEndTangent : ICurveDraggingOperation, IDraggedCurveEvaluator<IList<ITrimmedCurve>>
	{
		private readonly ICurveRelationship relationship;
		private readonly IDraggedCurveEvaluator<Point3D> otherEndPoint;
		
		public DragLineOurEndTangent(
			ICurveRelationship relationship,
			IDraggedCurveEvaluator<Point3D> otherEndPoint)
		{
			this.relationship =relationship;
			this.otherEndPoint =otherEndPoint;
		}

		public IList<ISketchCurve> AffectedCurves
		{
			get
			{
				return ListHelper.Create(relationship.SecondCurve);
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
				return ArrayHelper.Array(relationship.FirstCurve);
			}
		}

		public bool TryGetValue(
			IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues,
			out IList<ITrimmedCurve> result)
		{
			Point3D otherEnd;
			ITrimmedCurve lastcurve;
			if (!otherEndPoint.TryGetValue(latestCurveValues, out otherEnd) ||
				!latestCurveValues.TryGetValue(relationship.FirstCurve, out lastcurve))
			{
				return TryGetHelper.FailedList(out result);
			}
			
			// A null latest value for the first curve leaves nothing to be tangent to, so the drag
			// fails.
			if (lastcurve == null)
			{
				return TryGetHelper.FailedList(out result);
			}

			// The search starts from the first curve's tangent evaluation and the new other-end
			// point, and runs on the latest first curve assigned next.
			TangencyHelper.TangentTicket ticket = new TangencyHelper.TangentTicket(relationship.FirstCurveEvaluation, otherEnd);
			
			ticket.curve = lastcurve;
			if (!TangencyHelper.GetTangentPosition(otherEnd, ref ticket))
			{
				return TryGetHelper.FailedList(out result);
			}
			
			// A positive dot product means the old line ran from the other end toward the
			// tangency. For example, tangent (1,0,0), tangency point (5,0,0) and other end at the
			// origin give 5, so the segment starts at the other end.
			if (Accuracy.LengthIsPositive(
				Vector.Dot(
				relationship.SecondCurveEvaluation.Tangent,
				(relationship.SecondCurveEvaluation.Point - otherEnd))))
			{
				result = ListHelper.Create(LineSegment.Create(otherEnd, ticket.ResultPoint) as ITrimmedCurve);
			}
			else
			{
				result = ListHelper.Create(LineSegment.Create(ticket.ResultPoint, otherEnd) as ITrimmedCurve);
			}
			
			if (result == null)
			{
				// just make a line from our point to the point we are on
				Direction dir = (relationship.FirstCurveEvaluation.Point - otherEnd).Direction;
				
				if (!dir.IsZero)
				{
					result =
						ListHelper.Create(
						TrimmedCurve.Create(
						new Line(ticket.ResultPoint, dir),
						new Interval(0.0, 0.0)) as ITrimmedCurve);
				}
			}
			
			return true;
		}
		
		public override string ToString()
		{
			return SketchDragHelper.DraggingOperationToString(this);
		}
	}
}
