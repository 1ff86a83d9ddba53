/*
 * Each operation here computes new geometry for one sketch curve during a drag, working from a
 * dictionary of the latest trimmed-curve values keyed by sketch curve. TryGetValue reads the
 * curve's own value and the values of the curves named by DependsOnCurves. It returns a list of
 * replacement trimmed curves, or reports failure through TryGetHelper.FailedList. Operations
 * driven by a dragged point wrap another IDraggedCurveEvaluator<Point3D> and evaluate it inside
 * TryGetValue. When that evaluator is a VertexLocation, the point is swapped for its in-plane
 * counterpart, and a point that only meets an existing dimension leaves the curve unchanged.
 * GetPointMapping returns null in every operation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;
using System.Drawing;

namespace OblaLio.Sketch.DraggingOperations
{
    /// <summary>
    /// Used for resizing circles, ovals, and polygons
    /// (when the center is not to be changed).
    /// Also used for resizing curves on an infinite plane.
    /// </summary>
    internal struct SimpleRescaleCurve : ICurveDraggingOperation, IDraggedCurveEvaluator<IList<ITrimmedCurve>>
    {
        #region Fields

        /// <summary>
        /// The sketch curve being resized. Its latest value is read with the dictionary indexer, so
        /// the dictionary passed to TryGetValue must contain it as a key.
        /// </summary>
        private readonly ISketchCurve curve;
        /// <summary>
        /// Evaluator for the point the curve is dragged to. Its dependencies become this
        /// operation's DependsOnCurves, and it is evaluated before anything else in TryGetValue.
        /// </summary>
        private readonly IDraggedCurveEvaluator<Point3D> destination;

        #endregion

        public SimpleRescaleCurve(ISketchCurve curve, IDraggedCurveEvaluator<Point3D> destination)
        {
            this.curve = curve;
            this.destination = destination;
        }

        #region IDraggingOperation

        /// <summary>
        /// Only the resized curve is replaced; the curves the destination depends on are read but
        /// not changed.
        /// </summary>
        public IList<ISketchCurve> AffectedCurves
        {
            get { return ListHelper.Create(curve); }
        }

        /// <summary>
        /// No point mapping is provided, so callers receive null rather than a mapping of old
        /// points to new ones.
        /// </summary>
        public IGeometryMapping GetPointMapping(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues)
        {
            return null;
        }

        #endregion

        #region IDraggedPoint<Point3D> Members

        public ISketchCurve[] DependsOnCurves
        {
            get { return destination.DependsOnCurves; }
        }

        /// <summary>
        /// Finds the curve's plane, moves a snapped destination into that plane, then rebuilds the
        /// curve with the same center and axes and the old interval. The plane is looked up in the
        /// order circle, ellipse, polygon, but the result is built in the order ellipse, polygon,
        /// circle, so a value that answers to more than one kind is rebuilt by the first match in
        /// that second order. A curve that is none of the three fails.
        /// </summary>
        public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out IList<ITrimmedCurve> result)
        {
            Point3D p;
            // A destination that cannot be evaluated fails the operation before the curve value is
            // even read.
            if (!destination.TryGetValue(latestCurveValues, out p))
                return TryGetHelper.FailedList(out result);
            ITrimmedCurve curveValue = latestCurveValues[curve];
            IEllipse ellipse = curveValue.GetGeometry<IEllipse>();
            ICircle circle = curveValue.GetGeometry<ICircle>();
            IPolygon poly = curveValue.GetGeometry<IPolygon>();
            IPlane plane;
            if (circle != null)
                plane = circle.Plane;
            else if (ellipse != null)
                plane = ellipse.Plane;
            else if (poly != null)
                plane = poly.Plane;
            else
                return TryGetHelper.FailedList(out result);

            Interval resultInterval;

            // if we are snapping to a point and that point lies in the plane
            // of the selected curve, we have to put it back in the plane
            // since we want to resize the element.
            if (destination is VertexLocation)
            {
                VertexLocation curveLocation = (VertexLocation)destination;
                Point3D inplane;
                bool meetsExistingDimension;
                // If TryGetInPlanePoint returns false, p keeps the evaluated value; otherwise the
                // in-plane point replaces it unless it only meets an existing dimension.
                if (curveLocation.TryGetInPlanePoint(latestCurveValues, plane, out inplane, out meetsExistingDimension))
                {
                    if (meetsExistingDimension)
                    {
                        // the point we are dragging to does not meet any new target,
                        // so don't do anything.  We don't want to snap to this existing
                        // dimension
                        result = ListHelper.Create(curveValue);
                        return true;
                    }
                    p = inplane;
                }

            }

            // The rebuilt curve reuses the old parameter interval, so a partial curve keeps the
            // same parameter range while its size changes.
            resultInterval = curveValue.Interval;

            if (ellipse != null)
            {
                // not properly aware of double majors; probably resulting in slightly inaccurate results sometimes
                double eccentricity = System.Math.Sqrt(1 - (ellipse.MinorRadius * ellipse.MinorRadius / (ellipse.MajorRadius * ellipse.MajorRadius)));

                if (double.IsNaN(eccentricity))
                    eccentricity = System.Math.Sqrt(1 - (ellipse.MajorRadius * ellipse.MajorRadius / (ellipse.MinorRadius * ellipse.MinorRadius)));

                // position of dragged point in local ellipse coordinates
                double x = Vector.Dot(p - ellipse.Origin, ellipse.DirX);
                double y = Vector.Dot(p - ellipse.Origin, ellipse.DirY);

                // The new major radius belongs to the ellipse with the same axis ratio that passes
                // through (x, y): sqrt(x² + y²·(a/b)²). With a = 4, b = 2 and p at (3, 2),
                // newRadius = sqrt(9 + 4·4) = 5 and newMinorRadius = 2·5/4 = 2.5, which keeps the
                // 2:1 ratio.
                double newRadius = System.Math.Sqrt((x * x) + ((y * y) * (ellipse.MajorRadius * ellipse.MajorRadius) / (ellipse.MinorRadius * ellipse.MinorRadius)));
                double newMinorRadius = ellipse.MinorRadius * (newRadius / ellipse.MajorRadius);

                result = ListHelper.Create(DragPointHelper.CreateResizedEllipse(ellipse, resultInterval, newRadius, newMinorRadius, true));
                return true;
            }
            else if (poly != null)
            {
                // The in-plane angle of p about the polygon origin, measured from DirX, is then
                // used as a curve parameter to find the old boundary point in the same direction.
                Direction dirToLocation = (p - poly.Origin).Direction;
                double dx = Vector.Dot(dirToLocation, poly.DirX);
                double dy = Vector.Dot(dirToLocation, poly.DirY);

                double theta = System.Math.Atan2(dy, dx);

                Point3D edgePointOld = curveValue.Evaluate(theta).Point;
                double edgeToCenterDistOld = (edgePointOld - poly.Origin).Magnitude;
                double edgeToCenterDistNew = (p - poly.Origin).Magnitude;
                // The polygon radius is scaled by the ratio of p's distance from the center to the
                // old boundary point's distance. For radius 10, an old boundary point 8 from the
                // center and p at 12, the new radius is 10·12/8 = 15. A zero result fails rather
                // than building a degenerate polygon.
                double scale = poly.Radius * (edgeToCenterDistNew / edgeToCenterDistOld);
                if (Accuracy.LengthIsZero(scale))
                    return TryGetHelper.FailedList(out result);

                result = ListHelper.Create((ITrimmedCurve)new TrimmedCurve(new Polygon(poly.Origin, poly.DirX, poly.DirY, scale, poly.NumSides), resultInterval));
                return true;
            }
            else
            {
                // The new circle radius is just the distance from the unchanged center to p, so a
                // center at the origin and p at (3, 4, 0) give radius 5. A distance that is not
                // positive fails.
                double distForward = (p - circle.Origin).Magnitude;
                if (!Accuracy.LengthIsPositive(distForward))
                    return TryGetHelper.FailedList(out result);

                result = ListHelper.Create((ITrimmedCurve)new TrimmedCurve(new Circle(circle.Origin, circle.DirX, circle.DirY, distForward), resultInterval));
                return true;
            }
        }
        #endregion

        public override string ToString()
        {
            return SketchDragHelper.DraggingOperationToString(this);
        }
    }


    /// <summary>
    /// Used for changing the radius of a non-tangent fillet (used in the fillet tool, not the arc tangent arc tool)
    /// </summary>
	internal struct SetFilletRadius : ICurveDraggingOperation, IDraggedCurveEvaluator<IList<ITrimmedCurve>>
	{
		#region Fields

		/// <summary>
		/// The fillet to resize. startRelationship and endRelationship link it to its two
		/// neighbouring curves through their SecondCurve and SecondCurveEvaluation.
		/// </summary>
		private readonly ISketchCurve fillet;
		private readonly ICurveRelationship startRelationship;
		private readonly ICurveRelationship endRelationship;
        /// <summary>
        /// Target radius, passed unchanged to FilletHelper.Fillet.
        /// </summary>
        private readonly double radius;

		#endregion

		public SetFilletRadius(ISketchCurve fillet, ICurveRelationship startRelationship, ICurveRelationship endRelationship, double radius)
		{
			this.endRelationship = endRelationship;
            this.radius = radius;
			this.startRelationship = startRelationship;
			this.fillet = fillet;
		}

		#region IDraggingOperation
		public IList<ISketchCurve> AffectedCurves
		{
			get { return ListHelper.Create(fillet); }
		}

        public IGeometryMapping GetPointMapping(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues)
        {
            return null;
        }

		#endregion

        #region IDraggedPoint<Point3D> Members

		/// <summary>
		/// Lists both neighbouring curves, whose latest values TryGetValue reads.
		/// </summary>
		public ISketchCurve[] DependsOnCurves
		{
			get
			{
				return Walk.Over(startRelationship.SecondCurve, endRelationship.SecondCurve).ToArray();
			}
		}

        /// <summary>
        /// Recomputes the fillet between the two neighbours at the fixed radius. Failure is
        /// reported only when the current fillet is not planar. A null fillet value, a failed
        /// fillet calculation and a null fillet from FilletHelper all succeed with an empty list.
        /// </summary>
        public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out IList<ITrimmedCurve> result)
		{
			// First, we need to find the distance that the fillet is offset from the
			// elements that are selected
			ITrimmedCurve startCurve = latestCurveValues[startRelationship.SecondCurve];
			ITrimmedCurve endCurve = latestCurveValues[endRelationship.SecondCurve];
			// All three values are read with the indexer, so the fillet and both neighbours must
			// each be present as keys.
			ITrimmedCurve filletCurve = latestCurveValues[fillet];

            IPlane startPlane = null;

			// The plane of the current fillet is found here and used both in the fillet
			// calculation and for the axes of the rebuilt circle. It stays null when filletCurve
			// is null, but the && checks keep that case away from both uses.
			if (filletCurve != null && !TrimmedCurve.IsPlanarSet(CollectionHelper.Create(filletCurve), out  startPlane))
				return TryGetHelper.FailedList(out result);



			ITrimmedCurve outFillet;
			// Each neighbour's stored evaluation is cloned with its latest trimmed curve before
			// being passed to the fillet calculation.
			if (filletCurve != null && FilletHelper.Fillet(
				startPlane,
				startRelationship.SecondCurveEvaluation.Clone(startCurve),
				endRelationship.SecondCurveEvaluation.Clone(endCurve),
                radius,
				out outFillet,
				false))
			{
                if (outFillet == null)
                    result = EmptyList<ITrimmedCurve>.Default;
                else
                {
                    // A circular result is rebuilt with the current fillet plane's DirX and DirY
                    // and the old fillet's interval, so the arc keeps the existing fillet's frame
                    // instead of the one FilletHelper produced. A non-circular result is used as
                    // returned.
                    ICircle outCircle = outFillet.GetGeometry<ICircle>();
                    if (outCircle != null)
                        result = ListHelper.Create(TrimmedCurve.Create(new Circle(outCircle.Origin, startPlane.DirX, startPlane.DirY, outCircle.Radius), filletCurve.Interval));
                    else
                        result = ListHelper.Create(outFillet);
                }
                    return true;
			}
            else
            {
                result = EmptyList<ITrimmedCurve>.Default;
            }
            return true;
		}

		#endregion

        public override string ToString()
        {
            return SketchDragHelper.DraggingOperationToString(this);
        }
	}

    /// <summary>
    /// Used for dragging a fillet, called when the fillet is the curve being dragged
    /// </summary>
    internal struct DragFillet : ICurveDraggingOperation, IDraggedCurveEvaluator<IList<ITrimmedCurve>>
    {
        #region Fields

        private readonly ISketchCurve fillet;
        private readonly ICurveRelationship startRelationship;
        private readonly ICurveRelationship endRelationship;
        /// <summary>
        /// Evaluator for the point the fillet is dragged through. It is evaluated in TryGetValue,
        /// and its dependencies are merged into DependsOnCurves.
        /// </summary>
        private readonly IDraggedCurveEvaluator<Point3D> throughPoint;

        #endregion

        /// <summary>
        /// The parameters come in the order endRelationship, then startRelationship, which is the
        /// reverse of SetFilletRadius; callers must pass the arguments in this order.
        /// </summary>
        public DragFillet(ISketchCurve fillet, ICurveRelationship endRelationship, ICurveRelationship startRelationship, IDraggedCurveEvaluator<Point3D> throughPoint)
        {
            this.endRelationship = endRelationship;
            this.throughPoint = throughPoint;
            this.startRelationship = startRelationship;
            this.fillet = fillet;
        }

        #region IDraggingOperation
        public IList<ISketchCurve> AffectedCurves
        {
            get { return ListHelper.Create(fillet); }
        }

        public IGeometryMapping GetPointMapping(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues)
        {
            return null;
        }

        #endregion

        #region IDraggedPoint<Point3D> Members

        public ISketchCurve[] DependsOnCurves
        {
            get
            {
                // Combines the through-point's dependencies with both neighbours.
                return Walk.Over(throughPoint.DependsOnCurves, startRelationship.SecondCurve, endRelationship.SecondCurve).ToArray();
            }
        }

        /// <summary>
        /// Reshapes the fillet with FilletHelper.DragFillet, using the current fillet, both
        /// neighbours and the evaluated point. It fails only when the point cannot be evaluated or
        /// the current fillet is not planar. A null fillet value or a failed drag still returns
        /// true, with an empty list.
        /// </summary>
        public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out IList<ITrimmedCurve> result)
        {
            ITrimmedCurve startCurve = latestCurveValues[startRelationship.SecondCurve];
            // Both neighbours are read with the indexer before the through-point is evaluated, so
            // both must be present as keys even when the point evaluation would fail.
            ITrimmedCurve endCurve = latestCurveValues[endRelationship.SecondCurve];
            Point3D tpoint;
            if (!throughPoint.TryGetValue(latestCurveValues, out tpoint))
                return TryGetHelper.FailedList(out result);
            ITrimmedCurve filletCurve = latestCurveValues[fillet];

            IPlane startPlane = null;

            // This is the same planarity check as in SetFilletRadius. Here the plane goes to
            // FilletHelper.DragFillet together with the current fillet curve itself.
            if (filletCurve != null && !TrimmedCurve.IsPlanarSet(CollectionHelper.Create(filletCurve), out startPlane))
                return TryGetHelper.FailedList(out result);

            ITrimmedCurve outFillet;
            if (filletCurve != null && FilletHelper.DragFillet(
                startPlane,
                filletCurve,
                startRelationship.SecondCurveEvaluation.Clone(startCurve),
                endRelationship.SecondCurveEvaluation.Clone(endCurve),
                tpoint,
                out outFillet))
            {
                result = ListHelper.Create(outFillet);
            }
            else
                result = EmptyList<ITrimmedCurve>.Default;

            return true;
        }
        #endregion

        public override string ToString()
        {
            return SketchDragHelper.DraggingOperationToString(this);
        }
    }

    /// <summary>
    /// Used for changing the radius of a tangent arc (used from the arc tool, not the fillet tool)
    /// </summary>
    internal struct SetTangentArcRadius : ICurveDraggingOperation, IDraggedCurveEvaluator<IList<ITrimmedCurve>>
    {
        #region Fields

        private readonly ISketchCurve curve;
        /// <summary>
        /// Relationship whose SecondCurve is the curve the arc is tangent to. Its
        /// SecondCurveEvaluation locates the tangency point, and the tangents of its first and
        /// second evaluations are compared to orient the tangent direction.
        /// </summary>
        private readonly ICurveRelationship tangentRelationship;
        private readonly double radius;

        #endregion

        public SetTangentArcRadius(ISketchCurve curve, ICurveRelationship tangentRelationship, double radius)
        {
            this.curve = curve;
            this.tangentRelationship = tangentRelationship;
            this.radius = radius;
        }

        #region IDraggingOperation
        public IList<ISketchCurve> AffectedCurves
        {
            get { return ListHelper.Create(curve); }
        }

        public IGeometryMapping GetPointMapping(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues)
        {
            return null;
        }

        #endregion

        #region IDraggedPoint<Point3D> Members

        public ISketchCurve[] DependsOnCurves
        {
            get { return ArrayHelper.Array(tangentRelationship.SecondCurve); }
        }

        /// <summary>
        /// Keeps the tangency point on the other curve fixed and builds a circle of the stored
        /// radius there. The center lies back from that point along the line from the current arc's
        /// center through it. Fails when either value is missing or when a direction collapses to
        /// zero.
        /// </summary>
        public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out IList<ITrimmedCurve> result)
        {
            ITrimmedCurve c;
            ITrimmedCurve tangentCurve;
            // Both lookups use TryGetValue, so unlike the fillet operations a missing key fails
            // the operation instead of throwing.
            if (!latestCurveValues.TryGetValue(tangentRelationship.SecondCurve, out tangentCurve) ||
                !latestCurveValues.TryGetValue(curve, out c))
                return TryGetHelper.FailedList(out result);

            ICurveEvaluation evaluationOnTan = tangentRelationship.SecondCurveEvaluation.Clone(tangentCurve);

            Direction dirOfTan = evaluationOnTan.Tangent;
            // If the two recorded tangents point in opposite directions beyond tolerance, the
            // tangent on the other curve is reversed so that it runs with the arc.
            if (Accuracy.LengthIsNegative(
                    Vector.Dot(
                        tangentRelationship.FirstCurveEvaluation.Tangent, tangentRelationship.SecondCurveEvaluation.Tangent)
                    )
                )
            {
                dirOfTan = -dirOfTan;
            }

            // The arc value is cast directly to ICircle, so a curve that does not implement it
            // throws InvalidCastException here rather than failing quietly.
            ICircle circ = (ICircle)c.Curve;
            Direction norm = circ.DirZ;


            // ensure that dirOfTan is perpendicular
            if (!dirOfTan.IsPerpendicularTo(norm))
                dirOfTan = dirOfTan.RemoveComponent(norm);

            // The tangent was first projected into the arc's plane so the new DirY lies in it.
            // This direction runs from the old center to the tangency point, flattened into the
            // plane, and the new center is placed radius back along it. For a tangency point at
            // (5, 0, 0), an old center at the origin and radius 2, the direction is (1, 0, 0) and
            // the new center is (3, 0, 0).
            Direction dirPointToEllipseCenter = (evaluationOnTan.Point - circ.Origin).Direction.RemoveComponent(norm);
            
            if (dirPointToEllipseCenter.IsZero || dirOfTan.IsZero)
                return TryGetHelper.FailedList(out result);

            // The new circle's DirX points from its center toward the tangency point and its DirY
            // along the tangent, and it keeps the old arc's interval.
            result = ListHelper.Create((ITrimmedCurve)new TrimmedCurve(new Circle(evaluationOnTan.Point - dirPointToEllipseCenter * radius, dirPointToEllipseCenter, dirOfTan, radius), c.Interval));
            return true;
        }
        #endregion

        public override string ToString()
        {
            return SketchDragHelper.DraggingOperationToString(this);
        }
    }

    /// <summary>
    /// Used for dragging a tangent arc, where the point being dragged is the endpoint of the arc
    /// </summary>
    internal struct DragTangentArc : ICurveDraggingOperation, IDraggedCurveEvaluator<IList<ITrimmedCurve>>
    {
        #region Fields

        private readonly ISketchCurve curve;
        private readonly ICurveRelationship tangentRelationship;
        /// <summary>
        /// Evaluator for the point the arc's free end is dragged to. Its dependencies are merged
        /// into DependsOnCurves.
        /// </summary>
        private readonly IDraggedCurveEvaluator<Point3D> throughPoint;

        #endregion

        public DragTangentArc(
            ISketchCurve curve,
            ICurveRelationship tangentRelationship,
            IDraggedCurveEvaluator<Point3D> throughPoint)
        {
            this.curve = curve;
            this.tangentRelationship = tangentRelationship;
            this.throughPoint = throughPoint;
        }

        #region IDraggingOperation
        public IList<ISketchCurve> AffectedCurves
        {
            get { return ListHelper.Create(curve); }
        }

        public IGeometryMapping GetPointMapping(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues)
        {
            return null;
        }

        #endregion

        #region IDraggedPoint<Point3D> Members

        public ISketchCurve[] DependsOnCurves
        {
            get { return Walk.Over(throughPoint.DependsOnCurves, tangentRelationship.SecondCurve).ToArray(); }
        }

        /// <summary>
        /// Builds, with ArcFactory.CreateTangentArc, a new arc that keeps the point and tangent
        /// found by FirstCurveEvaluation on the current arc and passes through the dragged point. A
        /// missing arc key fails, but an arc whose value is null succeeds with a null result.
        /// </summary>
        public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out IList<ITrimmedCurve> result)
        {
            ITrimmedCurve c;
            if (!latestCurveValues.TryGetValue(curve, out c))
                return TryGetHelper.FailedList(out result);
            if (c == null)
            {
                result = null;
                return true;
            }

            // The first evaluation is applied to the current arc value to read the point and
            // tangent that the new arc must keep.
            ICurveEvaluation evaluationOnOrigin = tangentRelationship.FirstCurveEvaluation.Clone(c);
            Direction dirAtOrigin = evaluationOnOrigin.Tangent;

            ICircle circ = c.GetGeometry<ICircle>();
            if (circ == null)
                return TryGetHelper.FailedList(out result);

            Point3D resultingThroughPoint;
            if (!throughPoint.TryGetValue(latestCurveValues, out resultingThroughPoint))
                return TryGetHelper.FailedList(out result);
            else if (throughPoint is VertexLocation)
            {
                VertexLocation currentLocation = (VertexLocation)throughPoint;
                Point3D inplanePoint;
                bool currentMeetsExistingDimension;
                // As in SimpleRescaleCurve, the dragged point is moved into the arc's plane, and a
                // point that only meets an existing dimension returns the unchanged arc.
                if (currentLocation.TryGetInPlanePoint(latestCurveValues, circ.Plane, out inplanePoint, out currentMeetsExistingDimension))
                {
                    if (currentMeetsExistingDimension)
                    {
                        // the point we are dragging to does not meet any new target,
                        // so don't do anything.  We don't want to snap to this existing
                        // dimension
                        result = ListHelper.Create(c);
                        return true;
                    }
                    resultingThroughPoint = inplanePoint;
                }
            }
            // If we are dragging to the same point where we started, do nothing exit now.
            if (evaluationOnOrigin.Point == resultingThroughPoint)
                return TryGetHelper.FailedList(out result);

            // The check just before compares points exactly, so dragging back onto the origin
            // point fails instead of calling the factory. After the call, the list is checked for
            // null or empty before its first element is read.
            result = ListHelper.Create(ArcFactory.CreateTangentArc(dirAtOrigin, evaluationOnOrigin.Point, resultingThroughPoint));
            if (result == null || result.Count == 0)
                return TryGetHelper.FailedList(out result);

            ICircle resultCirc = result[0].GetGeometry<ICircle>();
            if (resultCirc != null)
            {
                // When the new circle's normal is parallel to the old one (zero cross product),
                // the arc is rebuilt with the old DirX and the old interval. A tilted result is
                // returned as the factory built it.
                Vector rotationAxis = Vector.Cross(circ.DirZ, resultCirc.DirZ);
                if (rotationAxis.Direction.IsZero)
                {
                    Direction dirX = circ.DirX;
                    // DirY is DirZ × DirX, which gives a right-handed frame about the new normal.
                    // For example, DirZ = (0, 0, 1) and DirX = (1, 0, 0) give DirY = (0, 1, 0).
                    result = ListHelper.Create(TrimmedCurve.Create(new Circle(resultCirc.Origin, dirX, Vector.Cross(resultCirc.DirZ, dirX).Direction, resultCirc.Radius), c.Interval));
                    return true;
                }
            }

            return true;
        }
        #endregion

        public override string ToString()
        {
            return SketchDragHelper.DraggingOperationToString(this);
        }
    }

    /// <summary>
    /// Used in the circle tool to rescale a circle while keeping it tangent to another circle
    /// </summary>
    internal struct RescaleCircleToKeepTangent : ICurveDraggingOperation, IDraggedCurveEvaluator<IList<ITrimmedCurve>>
    {
        #region Fields

        private readonly ISketchCurve curve;
        /// <summary>
        /// The curve the rescaled circle must touch. It is the operation's only dependency.
        /// </summary>
        private readonly ISketchCurve curveToBeTangentTo;

        #endregion

        public RescaleCircleToKeepTangent(ISketchCurve curve, ISketchCurve curveToBeTangentTo)
        {
            this.curveToBeTangentTo = curveToBeTangentTo;
            this.curve = curve;
        }

        #region IDraggingOperation
        public IList<ISketchCurve> AffectedCurves
        {
            get { return ListHelper.Create(curve); }
        }

        public IGeometryMapping GetPointMapping(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues)
        {
            return null;
        }

        #endregion

        #region IDraggedPoint<Point3D> Members

        public ISketchCurve[] DependsOnCurves
        {
            get { return ArrayHelper.Array(curveToBeTangentTo); }
        }

        /// <summary>
        /// Keeps the circle's center fixed and sets the radius to the distance from that center to
        /// a point found on the other curve. When that point or the curve's tangent there leaves
        /// the circle's plane, the plane is tilted. Missing values or non-circle geometry fail, and
        /// a zero distance succeeds with an empty list.
        /// </summary>
        public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out IList<ITrimmedCurve> result)
        {
            ITrimmedCurve tanCurve;
            ITrimmedCurve c;
            if (!latestCurveValues.TryGetValue(curveToBeTangentTo, out tanCurve) ||
                !latestCurveValues.TryGetValue(curve, out c))
                return TryGetHelper.FailedList(out result);

            // begCircleInProgress comes from the sketch curve's own geometry, while tanCircle
            // comes from its latest value c. tanCircle supplies the center, axes and interval of
            // the result.
            ICircle begCircleInProgress = curve.GetGeometry<ICircle>();
            ICircle tanCircle = c.GetGeometry<ICircle>();

            if (begCircleInProgress == null || tanCircle == null)
                return TryGetHelper.FailedList(out result);

            // It's impossible to be tangent to two circles at the same time, so
            // we will assume that you want the circle to move to a place where it
            // will be tangent to the other circle.
            tanCurve = TrimmedCurve.Create(tanCurve.Curve);
            // The other curve's value is first re-created from its underlying Curve alone. The
            // parameter of the projection of tanCircle's center onto it is then the starting
            // parameter.
            double resultTan = tanCurve.ProjectPointToCurve(tanCircle.Origin).Param;


            Point3D point1 = curveToBeTangentTo.TrimmedCurve.Evaluate(resultTan).Point;
            // Both candidates are evaluated on curveToBeTangentTo.TrimmedCurve. The parameter
            // switches to t + π only when point1 is farther from tanCircle than point2 by more
            // than tolerance; ties keep t.
            Point3D point2 = curveToBeTangentTo.TrimmedCurve.Evaluate(resultTan + Math.PI).Point;

            // Use the lesser of the answers, to keep the circle close (t+pi == t for a circle, but not all curves)
            if (Accuracy.LengthIsPositive((point1 - tanCircle.ProjectPoint(point1).Point).Magnitude - (point2 - tanCircle.ProjectPoint(point2).Point).Magnitude))
            {
                resultTan = resultTan + Math.PI;
            }

            // The chosen parameter on tanCurve is the starting point for
            // TangencyHelper.GetPerpendicularPosition from the circle's center. If no position is
            // found, the operation fails.
            ParamPoint pt = new ParamPoint(tanCurve, resultTan);
            ICurveEvaluation eval;
            if (!TangencyHelper.GetPerpendicularPosition(tanCircle.Origin, pt, out eval))
                return TryGetHelper.FailedList(out result);

            // vec runs from the center to the found point, and its length becomes the new radius.
            Vector vec = eval.Point - tanCircle.Origin;

            if (Accuracy.LengthIsZero(vec.Magnitude))
                result = EmptyList<ITrimmedCurve>.Default;
            else
            {
                Direction normal = vec.Direction;

                // When vec lies in the circle's plane and the curve's tangent at the found point
                // does too, the circle keeps its plane and axes and only its radius changes.
                if (normal.IsPerpendicularTo(tanCircle.DirZ))
                {
                    normal = eval.Tangent;
                    if (normal.IsPerpendicularTo(tanCircle.DirZ))
                    {
                        result = ListHelper.Create(TrimmedCurve.Create(new Circle(tanCircle.Origin, tanCircle.DirX, tanCircle.DirY, vec.Magnitude), c.Interval));
                        return true;
                    }
                }

                

                Direction tanAtResult = eval.Tangent;

                ICurveEvaluation EvalOfBeginningAsTanCurve = curveToBeTangentTo.TrimmedCurve.ProjectPoint(begCircleInProgress.Origin);
                // The reference direction is vec crossed with the curve tangent at the found
                // point. Before the cross product, vec is multiplied by the result of
                // Accuracy.CompareDoubles on a triple product against zero. That triple product
                // combines the offset from begCircleInProgress's center to its projection on the
                // other curve, that projection's tangent, and begCircleInProgress.DirZ, so the
                // comparison decides which way beginningCurveTangent points.
                Direction beginningCurveTangent = Vector.Cross(Accuracy.CompareDoubles(Vector.Dot(Vector.Cross(EvalOfBeginningAsTanCurve.Point - begCircleInProgress.Origin, EvalOfBeginningAsTanCurve.Tangent), begCircleInProgress.DirZ), 0) * vec, tanAtResult).Direction;

                // This cross product will give us our rotation away from this plane

                Vector rotationAxis = Vector.Cross(tanCircle.DirZ, beginningCurveTangent);
                // For unit vectors the length of the cross product is the sine of the angle
                // between them, so Asin recovers that angle and DirX is rotated by it about the
                // cross-product axis. Asin of a non-negative length gives at most 90 degrees.
                Direction rotatedDir = Matrix.CreateRotationAboutAxis(new Line(tanCircle.Origin, rotationAxis.Direction), Math.Asin(rotationAxis.Magnitude)) * (tanCircle.DirX);
                // DirY is completed as beginningCurveTangent × rotatedDir. The result keeps the
                // center, the new radius and the old interval.
                Direction rotatedNormal = Vector.Cross(beginningCurveTangent, rotatedDir).Direction;

                result = ListHelper.Create(TrimmedCurve.Create(new Circle(tanCircle.Origin, rotatedDir, rotatedNormal, vec.Magnitude), c.Interval));

            }
            return true;
        }
        #endregion

        public override string ToString()
        {
            return SketchDragHelper.DraggingOperationToString(this);
        }
    }
}
