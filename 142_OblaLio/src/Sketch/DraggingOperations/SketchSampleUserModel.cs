/*
 * Defines four sketch dragging operations, each a struct that names the curve it rewrites
 * (AffectedCurves) and the curves whose latest values it reads (DependsOnCurves). TryGetValue
 * reads the current curve values from the dictionary, rebuilds the affected curve's geometry, and
 * returns it as a one-element list. On failure it returns through TryGetHelper.FailedList.
 * MapCurveOperation moves one curve by a mapping produced by another evaluator. Refillet and
 * RefilletToNonEndPointCurve rebuild fillet arcs against neighbouring curves, and
 * DragLineTwoTangent rebuilds a line tangent to two curves. Apart from MapCurveOperation, every
 * GetPointMapping returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Sketch.DraggingOperations
{
	/// <summary>
	/// Applies a geometry mapping, computed by another evaluator from the same curve values, to a
	/// single sketch curve.
	/// </summary>
	public struct MapCurveOperation : ICurveDraggingOperation, IDraggedCurveEvaluator<IList<ITrimmedCurve>>
	{
		readonly ISketchCurve curve;
		/// <summary>
		/// Supplies the mapping; its dependencies become this operation's dependencies.
		/// </summary>
		readonly IDraggedCurveEvaluator<IGeometryMapping> matrix;

		public MapCurveOperation(ISketchCurve curve, IDraggedCurveEvaluator<IGeometryMapping> matrix)
		{
			this.curve = curve;
			this.matrix = matrix;
		}

		public IList<ISketchCurve> AffectedCurves
		{
			get { return ListHelper.Create(curve); }
		}

		/// <summary>
		/// Returns the mapping the evaluator produces for these values, or null when it cannot
		/// produce one.
		/// </summary>
		public IGeometryMapping GetPointMapping(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues)
		{
			IGeometryMapping result;
			if (matrix.TryGetValue(latestCurveValues, out result))
				return result;
			return null;
		}

		public ISketchCurve[] DependsOnCurves
		{
			// The mapped curve itself is not listed here, yet TryGetValue reads it by indexer, so
			// it must already be in the dictionary or the lookup throws.
			get { return matrix.DependsOnCurves; }
		}

		public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out IList<ITrimmedCurve> result)
        {
			IGeometryMapping mapping;
            if (!matrix.TryGetValue(latestCurveValues, out mapping))
                return TryGetHelper.FailedList(out result);

            // Maps the whole current value of the curve and wraps the single result in a list.
            result = ListHelper.Create(mapping.Map(latestCurveValues[curve]));
            return true;
        }

        public override string ToString()
        {
            return SketchDragHelper.DraggingOperationToString(this);
        }
    }

	/// <summary>
	/// Replaces the second curve of ourTangentRelationship with a fillet running from the recorded
	/// tangency on the first curve to a point on the adjacent curve, shifted by a translation.
	/// </summary>
	struct RefilletToNonEndPointCurve : ICurveDraggingOperation, IDraggedCurveEvaluator<IList<ITrimmedCurve>>
	{
		readonly ICurveRelationship ourTangentRelationship;
		readonly ICurveRelationship otherTangentRelationship;
        readonly IDraggedCurveEvaluator<Vector> translation;

		public RefilletToNonEndPointCurve(ICurveRelationship ourTangentRelationship, ICurveRelationship otherTangentRelationship, IDraggedCurveEvaluator<Vector> translation)
		{
			this.ourTangentRelationship = ourTangentRelationship;
			this.otherTangentRelationship = otherTangentRelationship;
			this.translation = translation;
		}

		public IList<ISketchCurve> AffectedCurves
		{
			get { return ListHelper.Create<ISketchCurve>(ourTangentRelationship.SecondCurve); }
		}

        public IGeometryMapping GetPointMapping(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues)
        {
        	return null;
        }

		public ISketchCurve[] DependsOnCurves
		{
			get {
                // Combines the translation's own dependencies with the tangent curve and the
                // adjacent curve whose values TryGetValue reads.
                return Walk.Over(translation.DependsOnCurves, ourTangentRelationship.FirstCurve, otherTangentRelationship.SecondCurve).ToArray(); }
		}

		public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out IList<ITrimmedCurve> result)
		{
            var ourTangentLine = latestCurveValues[ourTangentRelationship.FirstCurve];
            var offsetLine = latestCurveValues[ourTangentRelationship.SecondCurve];
            var adjacentLine = latestCurveValues[otherTangentRelationship.SecondCurve];

			IPlane plane;
            // The fillet plane is taken from the replaced curve alone; a non-planar value fails
            // the operation.
            if (!TrimmedCurve.IsPlanarSet(CollectionHelper.Create(offsetLine), out plane))
                return TryGetHelper.FailedList(out result);

			Vector translationValue;
			if (!translation.TryGetValue(latestCurveValues, out translationValue))
                return TryGetHelper.FailedList(out result);

			// Intersects the adjacent and replaced curves, starting both at parameter 0; no
			// intersection means no anchor for the new fillet.
			var intersection = TrimHelper.Intersect(new ParamPoint(adjacentLine, 0), new ParamPoint(offsetLine, 0));

            if (intersection == null)
                return TryGetHelper.FailedList(out result);

            var firstPoint = new ParamPoint(ourTangentLine, ourTangentRelationship.FirstCurveEvaluation.Param);
            // Moves along the adjacent curve from the intersection by the translation's length.
            // Because Magnitude is never negative, the shift is always towards higher parameters;
            // e.g. an intersection at 2.0 and a magnitude of 0.5 give parameter 2.5.
            var secondPoint = new ParamPoint(adjacentLine, intersection.First.Param + translationValue.Magnitude);

			ITrimmedCurve newFillet;
            if (!FilletHelper.Fillet(plane, firstPoint, secondPoint, out newFillet))
                return TryGetHelper.FailedList(out result);

            result = ListHelper.Create(newFillet);
			return true;
        }

        public override string ToString()
        {
            return SketchDragHelper.DraggingOperationToString(this);
        }
    }

	/// <summary>
	/// Rebuilds a fillet arc between two neighbouring curves after either neighbour has moved,
	/// keeping the old radius where it can.
	/// </summary>
	struct Refillet : ICurveDraggingOperation, IDraggedCurveEvaluator<IList<ITrimmedCurve>>
    {
        readonly ICurveRelationship startRelationship;
        readonly ICurveRelationship endRelationship;

        /// <summary>
        /// Stores the relationships so that startRelationship is the one that comes earlier along
        /// the fillet's parameter range.
        /// </summary>
        public Refillet(ICurveRelationship startRelationship, ICurveRelationship endRelationship)
        {
            //We check here which relationship comes first on the fillet. 
            var interval = startRelationship.FirstCurve.TrimmedCurve.Interval;

            // Both tangency parameters are passed through AngleHelper.ClampMin against the
            // interval start so they can be compared from the same reference.
            var firstParam = AngleHelper.ClampMin(startRelationship.FirstCurveEvaluation.Param, interval.Start);
            var secondParam = AngleHelper.ClampMin(endRelationship.FirstCurveEvaluation.Param, interval.Start);

            // When the second tangency lies before the first, the relationships are swapped.
            // startRelationship.FirstCurve is the fillet in either order.
            if (Accuracy.AngleIsNegative(secondParam - firstParam))
            {
                this.startRelationship = endRelationship;
                this.endRelationship = startRelationship;
            }
            else
            {
                this.startRelationship = startRelationship;
                this.endRelationship = endRelationship;
            }
        }

        public IList<ISketchCurve> AffectedCurves
        {
            get { return ListHelper.Create<ISketchCurve>(startRelationship.FirstCurve); }
        }

        public IGeometryMapping GetPointMapping(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues)
		{
			return null;
		}

        public ISketchCurve[] DependsOnCurves
        {
            // The two neighbours touching the fillet; the fillet's own value is also read in
            // TryGetValue, but through TryGetValue, so its absence fails instead of throwing.
            get { return new [] {startRelationship.SecondCurve, endRelationship.SecondCurve}; }
        }

        public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out IList<ITrimmedCurve> result)
        {
            // Where the fillet touched each neighbour, recorded on the neighbours.
            var cte1 = startRelationship.SecondCurveEvaluation;
            var cte2 = endRelationship.SecondCurveEvaluation;

            ITrimmedCurve oldC1, oldC2, oldFilletCurve;
            if (!latestCurveValues.TryGetValue(startRelationship.SecondCurve, out oldC1)
                || !latestCurveValues.TryGetValue(endRelationship.SecondCurve, out oldC2)
                || !latestCurveValues.TryGetValue(startRelationship.FirstCurve, out oldFilletCurve))
			{
                return TryGetHelper.FailedList(out result);
			}

			// Only circular fillets can be rebuilt; other geometry fails.
			var oldFillet = oldFilletCurve.GetGeometry<ICircle>();
			if (oldFillet == null)
                return TryGetHelper.FailedList(out result);

            IPlane newPlane;
            if (!TrimmedCurve.IsPlanarSet(Walk.Over(oldC1, oldC2), out newPlane))
                return TryGetHelper.FailedList(out result);

            #region recreate the lines
            // Re-evaluates the recorded tangency parameters on the neighbours' current values.
            var firstPoint = new ParamPoint(oldC1, cte1.Clone(oldC1).Param);
            var secondPoint = new ParamPoint(oldC2, cte2.Clone(oldC2).Param);

            // Null when a tangency is not at a curve endpoint; otherwise it says which end
            // ReconnectBoth should work from.
            bool? firstEndpointStart = null;
            bool? secondEndpointStart = null;

			if (cte1 is EndPoint )
				firstEndpointStart = ((EndPoint)cte1).IsStart;

			if (cte2 is EndPoint )
				secondEndpointStart = ((EndPoint)cte2).IsStart;

            ITrimmedCurve newFillet;
            // Because of short-circuiting, ReconnectBoth only runs, and only updates the two
            // points, when the fillet has no special interval type. Special types or a failed
            // reconnect take the arc-stretching path instead.
            if (FilletHelper.GetFilletIntervalType(oldFilletCurve) != FilletHelper.FilletIntervalType.None ||
				!TrimCurveUpToHelper.ReconnectBoth(ref firstPoint, ref secondPoint, firstEndpointStart, secondEndpointStart, false, false))
			{
				if (!RefilletByStretchingArc(oldFillet, newPlane, cte1, cte2, startRelationship.FirstCurveEvaluation, oldFilletCurve, oldC1, oldC2, out newFillet))
					return TryGetHelper.FailedList(out result);

				result = ListHelper.Create(newFillet);
				return true;
			}
			#endregion

            #region intersect it
            double[] intersectDistances;
            // Finds how far along each neighbour, in parameter units, its tangency lay from the
            // neighbours' intersection.
            if(!IntersectDistance(cte1, cte2, out intersectDistances))
                return TryGetHelper.FailedList(out result);

            var oldC1R = firstPoint.TrimmedCurveOwner;
            var oldC2R = secondPoint.TrimmedCurveOwner;

            // Offsets each reconnected tangency by that distance. E.g. a tangency at 3 with the
            // intersection at 5 gives a distance of 2; if the tangency clones to 4 on the
            // reconnected curve, the new point is at parameter 2.
            firstPoint = firstPoint.Clone(oldC1R.Evaluate(cte1.Clone(oldC1R).Param - intersectDistances[0]).Param);
            secondPoint = secondPoint.Clone(oldC2R.Evaluate(cte2.Clone(oldC2R).Param - intersectDistances[1]).Param);
			#endregion
			
            // Passing the old radius keeps the fillet size unchanged while its end points move.
            if (!FilletHelper.Fillet(newPlane, firstPoint, secondPoint, oldFillet.Radius, out newFillet, false))
                return TryGetHelper.FailedList(out result);

            result = ListHelper.Create(newFillet);
            return true;
        }

        /// <summary>
        /// Returns parameter differences, not lengths. Each is positive when the intersection lies
        /// at a higher parameter than the tangency, and the method fails when the curves do not
        /// intersect.
        /// </summary>
        static bool IntersectDistance(ITrimmedCurveEvaluation c1, ITrimmedCurveEvaluation c2, out double[] retVal)
        {
            #region local method
            retVal = new double[2];
            var intersection = TrimHelper.Intersect(c1, c2);
            if (intersection != null)
            {
                retVal[0] = c1.Curve.ProjectPoint(intersection.Point).Param - c1.Param;
                retVal[1] = c2.Curve.ProjectPoint(intersection.Point).Param - c2.Param;
                return true;
            }
            return false;
        	#endregion
        }

        /// <summary>
        /// Fallback rebuild used for special interval types or failed reconnects. It tries a plain
        /// fillet first, and otherwise builds an arc tangent at the old fillet point through the
        /// tangency points projected onto the new curves.
        /// </summary>
        static bool RefilletByStretchingArc(ICircle oldFillet, IPlane newPlane,
            ITrimmedCurveEvaluation c1, ITrimmedCurveEvaluation c2, ITrimmedCurveEvaluation filletPoint,
            ITrimmedCurve fillet, ITrimmedCurve newC1, ITrimmedCurve newC2, out ITrimmedCurve newFillet)
        {
            var filletType = FilletHelper.GetFilletIntervalType(fillet);

            var firstPoint = new ParamPoint(newC1, c1.Clone(newC1).Param);
            var secondPoint = new ParamPoint(newC2, c2.Clone(newC2).Param);
            
            // Circle-type fillets skip the plain fillet.
            if (filletType != FilletHelper.FilletIntervalType.Circle
                && FilletHelper.Fillet(newPlane, firstPoint, secondPoint, out newFillet))
            {
            	#region sadly we need this after the fact, but a straightforward fillet that was once out of sequence is now back in sequence
				// Compares the turning sense before and after, the tangent at the first point
				// crossed with the chord. A negative dot product means the sense has flipped, and
				// the circle's axes are adjusted accordingly.
				var oldCross = Vector.Cross(c1.Tangent, c2.Point - c1.Point).Direction;
            	var newCross = Vector.Cross(firstPoint.Tangent, secondPoint.Point - firstPoint.Point).Direction;
				var forcibleFlip = Accuracy.LengthIsNegative(Vector.Dot(oldCross, newCross)); 

            	var fixMyNormalsPleaseToBeRooms = (ICircle)newFillet.Curve;
				// A clamped fillet keeps the old fillet's axes if it stays in the same plane (DirY
				// negated on a flip). Otherwise it is rebuilt around the new plane's normal
				// without an interval.
				if (filletType == FilletHelper.FilletIntervalType.Clamped)
				{
					newFillet = Plane.Coincident(newPlane, oldFillet.Plane)
						? TrimmedCurve.Create(new Circle(fixMyNormalsPleaseToBeRooms.Origin, oldFillet.DirX, forcibleFlip? -oldFillet.DirY :oldFillet.DirY, fixMyNormalsPleaseToBeRooms.Radius))
						: TrimmedCurve.Create(new Circle(fixMyNormalsPleaseToBeRooms.Origin, newPlane.DirZ, fixMyNormalsPleaseToBeRooms.Radius));
				}
				else
				{
					// Other types keep the new fillet's interval and centre; DirY is negated
					// unless the sense flipped.
					newFillet = new TrimmedCurve(new Circle(fixMyNormalsPleaseToBeRooms.Origin, fixMyNormalsPleaseToBeRooms.DirX, forcibleFlip? fixMyNormalsPleaseToBeRooms.DirY :-fixMyNormalsPleaseToBeRooms.DirY,
						fixMyNormalsPleaseToBeRooms.Radius), newFillet.Interval);
				}
            	#endregion
                return true;
            }

            //maintain the offset
            var oldOffset1 = (firstPoint.Point - c1.Point).Magnitude;
            var oldOffset2 = (secondPoint.Point - c2.Point).Magnitude;
            // Recreated from the underlying curves. firstPoint and secondPoint still refer to the
            // earlier trimmed values until they are reassigned below.
            newC1 = TrimmedCurve.Create(newC1.Curve);
            newC2 = TrimmedCurve.Create(newC2.Curve);

            #region option 1
            // When the second neighbour moved further, the fillet is built from it first. Its end
            // point then belongs to the first curve, so the projections below use swapped ends.
            if (Accuracy.LengthIsPositive(oldOffset2 - oldOffset1) &&
                FilletHelper.Fillet(newPlane, secondPoint, firstPoint, out newFillet))
            {
                firstPoint = new ParamPoint(newC1, newC1.ProjectPoint(newFillet.EndPoint).Param);
                secondPoint = new ParamPoint(newC2, newC2.ProjectPoint(newFillet.StartPoint).Param);
            }
                #endregion

                #region option default
            else if (FilletHelper.Fillet(newPlane, firstPoint, secondPoint, out newFillet))
            {
                firstPoint = new ParamPoint(newC1, newC1.ProjectPoint(newFillet.StartPoint).Param);
                secondPoint = new ParamPoint(newC2, newC2.ProjectPoint(newFillet.EndPoint).Param);
            }
            #endregion

            #region calculate half angle
            // The tangent at the old fillet point fixes the new arc's direction; without one there
            // is nothing to build from.
            if (filletPoint == null || filletPoint.Tangent.IsZero)
            {
                return TryGetHelper.Failed(out newFillet);
            }
            var tangentPoint = filletPoint.Tangent;
            // For non-clamped fillets, the tangent is reversed when the fillet point sits further
            // from the interval start than from its end.
            if (filletType != FilletHelper.FilletIntervalType.Clamped)
            {
                var startOffset = Math.Abs(AngleHelper.ClampMin(filletPoint.Param, fillet.Interval.Start) - fillet.Interval.Start);
                var endOffset = Math.Abs(AngleHelper.ClampMin(filletPoint.Param, fillet.Interval.End) - fillet.Interval.End);
                if (Accuracy.AngleIsPositive(startOffset - endOffset))
                    tangentPoint = -(tangentPoint);
            }
			#endregion
            #region create
             // Identical end points would give a degenerate arc.
             if (firstPoint.Point == secondPoint.Point)
			{
				return TryGetHelper.Failed(out newFillet);
			}
            newFillet = ArcFactory.CreateTangentArc(tangentPoint, firstPoint.Point, secondPoint.Point);
            // Clamped results are rebuilt from the bare circle, dropping the arc's interval.
            if (newFillet != null && filletType == FilletHelper.FilletIntervalType.Clamped)
				// have to recreate the arc or lines break
				newFillet = TrimmedCurve.Create(((ICircle)newFillet.Curve));
            #endregion
            return newFillet != null;
        }

        public override string ToString()
        {
            return SketchDragHelper.DraggingOperationToString(this);
        }
    }
	#region from the early days I guess
	/// <summary>
	/// Rebuilds a line segment so it stays tangent to two curves when either of them is dragged.
	/// </summary>
	struct DragLineTwoTangent : ICurveDraggingOperation, IDraggedCurveEvaluator<IList<ITrimmedCurve>>
    {
        /// <summary>
        /// Unordered, so First may be either tangency; TryGetValue orients the result from the
        /// recorded parameters instead.
        /// </summary>
        UnorderedPair<ICurveRelationship> relationships;

        public DragLineTwoTangent(ICurveRelationship firstRelationship, ICurveRelationship secondRelationship)
        {
            relationships = new UnorderedPair<ICurveRelationship>(firstRelationship, secondRelationship);
        }

        public IList<ISketchCurve> AffectedCurves
        {
            get { return ListHelper.Create<ISketchCurve>(relationships.First.SecondCurve); }
        }

        public IGeometryMapping GetPointMapping(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues)
        {
        	return null;
        }

		public ISketchCurve[] DependsOnCurves
        {
            get { return new [] { relationships.First.FirstCurve, relationships.Second.FirstCurve }; }
        }

        public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out IList<ITrimmedCurve> result)
        {
        	var firstCurve = relationships.First;
        	var secondCurve = relationships.Second;

            //check to make sure the line is still a line. There are some tools in the sketch manipulate things into
            // ellipses and maybe other things
            if (!latestCurveValues[firstCurve.SecondCurve].IsGeometry<ILine>())
            {
                return TryGetHelper.FailedList(out result);
            }
            var old1 = latestCurveValues[firstCurve.FirstCurve];
            var old2 = latestCurveValues[secondCurve.FirstCurve] ;
            // The indexer still throws for a missing key; this guards only stored null values.
            if (old1 == null || old2 == null)
            {
                return TryGetHelper.FailedList(out result);
            }
            // Evaluates each tangent curve's current value at the recorded tangency parameter.
            var original1 = old1.Evaluate(firstCurve.FirstCurveEvaluation.Param);
            var original2 = old2.Evaluate(secondCurve.FirstCurveEvaluation.Param);

            double newParam1;
            // Each new starting parameter is sought using the other tangency's recorded point and
            // its current position.
            if (!TangencyHelper.TryGetNewInitialParam(firstCurve.FirstCurveEvaluation, old1, original1, secondCurve.FirstCurveEvaluation.Point, original2.Point, out newParam1))
            {
                return TryGetHelper.FailedList(out result);
            }
            double newParam2;
            if (!TangencyHelper.TryGetNewInitialParam(secondCurve.FirstCurveEvaluation, old2, original2, firstCurve.FirstCurveEvaluation.Point, original1.Point, out newParam2))
            {
                return TryGetHelper.FailedList(out result);
            }
            var param1 = new ParamPoint(old1, newParam1);
            var param2 = new ParamPoint(old2, newParam2);

            // Each ticket pairs one tangency point with the other as the point the tangent line
            // must reach.
            var point1 = new TangencyHelper.TangentTicket(param1, param2.Point);
            var point2 = new TangencyHelper.TangentTicket(param2, param1.Point);
            point1.TangentDirection = TangencyHelper.GetTangentDirection(firstCurve.FirstCurveEvaluation, secondCurve.FirstCurveEvaluation.Point);
            point2.TangentDirection = TangencyHelper.GetTangentDirection(secondCurve.FirstCurveEvaluation, firstCurve.FirstCurveEvaluation.Point);
           
            if (!TangencyHelper.GetTangentPosition(ref point1, ref point2))
            {
                return TryGetHelper.FailedList(out result);
            } 

            var newStart = point1.ResultPoint;
            var newEnd = point2.ResultPoint;
            // Must make accurate remaining endpoint to prevent incorrect removal due to zero length line segment.
            var vector = newEnd - newStart;
            // Lengthens the segment by DoubleAccuracy, e.g. a length of 2 becomes 2 +
            // DoubleAccuracy, so a near-zero segment still has a length above the tolerance.
            newEnd = newStart + (vector.Direction * (vector.Magnitude + Accuracy.DoubleAccuracy));
            // Builds the segment reversed when the first tangency sat at a higher parameter on the
            // line, keeping the line's original direction.
            if (Accuracy.LengthIsPositive(firstCurve.SecondCurveEvaluation.Param - secondCurve.SecondCurveEvaluation.Param))
            {
                result = ListHelper.Create<ITrimmedCurve>(LineSegment.Create(newEnd, newStart));
            }
            else
            {
                result = ListHelper.Create<ITrimmedCurve>(LineSegment.Create(newStart, newEnd));
            }
            return true;
        }

        public override string ToString()
        {
            return SketchDragHelper.DraggingOperationToString(this);
        }
    }
	#endregion
}
