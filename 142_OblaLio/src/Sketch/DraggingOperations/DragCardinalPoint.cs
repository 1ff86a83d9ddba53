/*
 * Reshapes one sketch curve when one of its cardinal points is dragged to a destination point.
 * TryGetValue resolves the destination against the latest curve values. A vertex destination can
 * then either keep the curve as it is or supply an in-plane point in place of the raw destination.
 * The latest curve, the chosen point and the cardinal point's direction then go to
 * DragPointHelper.DragCardinalPoint, and its single result is returned as a list.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Modeler;
	
namespace OblaLio.Sketch.DraggingOperations
{
	internal struct DragCardinalPoint : ICurveDraggingOperation, IDraggedCurveEvaluator<IList<ITrimmedCurve>>
	{
		private readonly CardinalPoint cardinalPoint;
		private readonly ISketchCurve curve;
		private readonly IDraggedCurveEvaluator<Point3D> destination;
		
		public DragCardinalPoint(
			CardinalPoint cardinalPoint,
			ISketchCurve curve,
			IDraggedCurveEvaluator<Point3D> destination)
		{
			this.cardinalPoint = cardinalPoint;
			this.curve = curve;
			this.destination = destination;
		}
		
		public IList<ISketchCurve> AffectedCurves
		{
			get
			{
				// The dragged curve is the only curve this operation rewrites, so the list has one
				// element.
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
				// The dragged curve is not listed here, only what the destination itself needs
				// evaluated first.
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
			
			// The latest values must already hold the dragged curve; the dictionary indexer throws
			// when the key is absent.
			ITrimmedCurve nextCurve = latestCurveValues[curve];
			
			if (destination is VertexLocation)
			{
				VertexLocation val = (VertexLocation) destination;
				Point3D snapPoint;
				bool ptSnap;
				if (val.TryGetInPlanePoint(latestCurveValues, nextCurve, out snapPoint, out ptSnap))
				{
					// A point snap returns the curve unchanged and ends the drag; otherwise the
					// in-plane point replaces the raw destination.
					if (ptSnap)
					{
						result = ListHelper.Create(nextCurve);
						return true;
					}
					dragPoint = snapPoint;
				}
			}
		
			result = ListHelper.Create(
				DragPointHelper.DragCardinalPoint(
				nextCurve,
				dragPoint,
				cardinalPoint.Direction));
			return true;
		}

		
		public override string ToString()
		{
			return SketchDragHelper.DraggingOperationToString(this);
		}   
	}
}
