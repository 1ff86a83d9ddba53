using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Modeler
{
    /// <summary>
    /// The SplineCurve class represents a rational B-spline curve.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Splines give the ability to create arbitrary curves. It is defined by a set of control points and 
    /// knots — a compact way of defining a set of segments of cubic polynomials with continuity
    /// constraints between the segments. The knots occur on the geometry. Control points are not usually on the geometry.
    /// Rational B-splines also have weights that allow control of the radius of curvature at each point along the spline.
    /// </para>
    /// <para>
    /// At times you are required to interact with methods that use the index into the knot array.  To return the knot array easily
    /// use <see cref="OblaLio.Geometry.ISpline.GetBSplineData"/>.
    /// </para>
    /// </remarks>
	[Serializable]
    public sealed partial class SplineCurve : ISerializable, ISpline, IHasCurve
    {
        /// <summary>
        /// Drags a point of a spline curve to a new location.
        /// </summary>
        /// <param name="curve">The curve to be dragged.</param>
        /// <param name="pointIndex">The index of the point on the curve to be dragged.</param>
        /// <param name="point">The target location.</param>
        /// <returns>This method returns updated or the same geometry.</returns>
        public static ITrimmedCurve DragSplinePoint(ITrimmedCurve curve, int pointIndex, Point3D point)
        {
            // Without spline geometry the input curve is handed back unchanged, as callers expect
            // "updated or the same geometry".
            ISpline spline = curve.GetGeometry<ISpline>();
            if (spline is null)
                return curve;
            // A profile width of 0 with no profile moves only the dragged point, because all other
            // points keep their positions when no profile is given.
            return DragSplinePoint(curve, pointIndex, point, 0, null);
        }

        /// <summary>
        /// Drags a point of a spline curve to a new location, moving the surrounding points according to a profile.
        /// </summary>
        /// <param name="curve">The curve to be dragged.</param>
        /// <param name="pointIndex">The index of the point on the curve to be dragged.</param>
        /// <param name="point">The target location.</param>
        /// <param name="profileWidth">The range of points around the dragged point that are affected; 0 affects all points.</param>
        /// <param name="profile">Profile of influence for the curve around the dragged point.</param>
        /// <returns>This method returns updated or the same geometry.</returns>
        /// <remarks>
        /// <para>
        /// When a profile is given, each affected point is moved by the drag vector scaled by the profile value
        /// at the point's relative distance from the dragged point. Without a profile only the dragged point moves.
        /// </para>
        /// </remarks>
        public static ITrimmedCurve DragSplinePoint(ITrimmedCurve curve, int pointIndex, Point3D point, int profileWidth, Converter<double, double> profile)
        {
            // The loop body always returns on its first pass, so it never repeats.
            for (;;)
            {
                ISpline spline = curve.GetGeometry<ISpline>();
                if (spline is null)
                    return curve;

                bool periodic = TrimmedCurve.IsPeriodic(curve);
                Point3D[] points = CollectionHelper.ToArray(spline.GetPoints());
                // A closed curve stores its seam point twice, at the first and last index, and
                // both copies must move together below.
                bool closed = points[0] == points[points.Length - 1];
                int dragFrom, dragTo;
                // Width 0 means every point is inside the affected range.
                if (profileWidth == 0)
                {
                    dragFrom = 0;
                    dragTo = points.Length - 1;
                }
                else
                {
                    // The range is derived from the width and the index. Non-periodic curves are
                    // clamped to the valid index range, while periodic ones are not clamped here.
                    dragFrom = pointIndex - profileWidth;
                    if (!periodic && dragFrom < 0)
                        dragFrom = 0;
                    dragTo = profileWidth + pointIndex;
                    if (!periodic && dragTo >= points.Length)
                        dragTo = points.Length - 1;
                }
                Point3D dragPoint = points[pointIndex];
                Vector dragMove = point - dragPoint;
                // The outermost affected points on each side give the reference vectors for the
                // relative distance t.
                Vector prevMove = points[dragFrom] - dragPoint;
                Vector nextMove = points[dragTo] - dragPoint;
                for (int i = dragFrom; i <= dragTo; ++i)
                {
                    // Points after the dragged one are measured against the far end of the range,
                    // and points before it against the near end.
                    Vector move = i > pointIndex ? nextMove : prevMove;
                    double t;
                    // The dragged point always gets t = 0, a zero-length reference gives t = 1,
                    // and otherwise t is the projection onto the reference divided by its length.
                    // Example: a reference of length 4 and a point 1 along it give t = 0.25, so
                    // profile(0.25) scales the drag.
                    if (i == pointIndex)
                        t = 0;
                    else if (Accuracy.LengthIsZero(move.Magnitude))
                        t = 1;
                    else
                        t = Vector.Dot(points[i] - dragPoint, move.Direction) / move.Magnitude;
                    Point3D newPoint;
                    if (profile != null)
                        newPoint = points[i] + profile(t) * dragMove;
                    else if (i == pointIndex)
                        newPoint = points[i] + dragMove;
                    else
                        newPoint = points[i];
                    points[i] = newPoint;
                    // Keeps the duplicated seam point of a closed curve identical at both ends.
                    if (closed)
                    {
                        if (i == 0)
                            points[points.Length - 1] = newPoint;
                        else if (i == points.Length - 1)
                            points[0] = newPoint;
                    }
                }

                SplineOptions options = spline.GetSplineOptions();
                // An open curve whose ends were dragged onto each other becomes periodic. A curve
                // that was already closed keeps its periodic flag unchanged.
                options.Periodic = periodic || (!closed && Accuracy.LengthIsZero((points[0] - points[points.Length - 1]).Magnitude));

                ITrimmedCurve trimmedCurve = GetModifiedSpline(spline, points, options);
                if (trimmedCurve is null)
                    return curve;
                // The periodic test is made on the original curve. A non-periodic result is
                // re-wrapped so that it spans the full new curve instead of an old trim.
                if (TrimmedCurve.IsPeriodic(curve))
                    return trimmedCurve;
                return TrimmedCurve.Create(trimmedCurve.Curve);
            }
        }

        // Periodic closed splines only support a modify operation which modifies exactly all control points.
        // Therefore those have to be handled seperately.
        /// <summary>
        /// Gets the modified NonPeriodic spline.
        /// </summary>
        /// <param name="spline">The spline.</param>
        /// <param name="newPoints">The new points.</param>
        /// <param name="removeIndices">The indices to remove.</param>
        /// <param name="startTangent">The starting tangent.</param>
        /// <param name="endTangent">The ending tangent.</param>
        /// <returns></returns>
        public static ISpline GetModifiedNonPeriodicSpline(ISpline spline, IList<Point3D> newPoints, IList<int> removeIndices, Vector? startTangent, Vector? endTangent)
        {
            // The loop body returns on every path. The break inside the segment loop only leaves
            // that inner loop.
            while (true)
            {
                // At least two points are needed to define a curve.
                if (newPoints.Count < 2)
                    return null;

                // spline must have odd degree (degree + 1 => order)
                BSplineData bspData = spline.GetBSplineData();
                // Only odd-degree splines are handled. Even degrees return null so that the caller
                // can fall back to a general interpolation.
                if (bspData.Degree % 2 == 0)
                    return null;

                // divide spline into non-continuous subsections
                int order = bspData.Degree + 1;
                IList<int> kMultArray = new List<int>(bspData.KnotMultiplicityArray);
                IList<double> knotsArray = new List<double>(bspData.KnotsArray);
                IList<Point3D> vertexArray = BSplineMath.UnflattenPointArray(bspData.VertexArray, bspData.VertexDimension);
                // One tangent pair (right, left) is taken per knot in the valid range, indexed
                // like the knots themselves.
                List<Pair<Vector, Vector>> tangents = EvaluateDerivatives(order, knotsArray, kMultArray, vertexArray, bspData.WeightsArray);

                // recompute positions of knots and then remove them
                List<int> removeSorted = new List<int>(removeIndices);
                // The indices are sorted ascending, so each earlier removal shifts later indices
                // down by one. Hence the "- i" below. Example: removing 2 and 5 deletes index 2
                // and then index 4.
                removeSorted.Sort();
                for (int i = 0; i < removeSorted.Count; ++i)
                {
                    int index = removeSorted[i] - i;
                    // A multiplicity of at least the degree marks a knot where continuity is lost.
                    // Its neighbouring tangents are rescaled so that the speed across the merged
                    // span stays the same.
                    if (kMultArray[index] > bspData.Degree - 1)
                    {
                        // K(i-1) or K(i+1) is removed - update direction of tangent so that speed
                        // is not lost (i.e. there are the same number of key points after the operation)
                        if (index == 0)
                        {
                            // At the start, the fixed start tangent is scaled by the ratio of the
                            // next span to the removed span. Example: knots 0, 1, 3 give a scale
                            // of (3 - 1) / (1 - 0) = 2.
                            if (startTangent.HasValue)
                                startTangent = (knotsArray[2] - knotsArray[1]) / (knotsArray[1] - knotsArray[0]) * startTangent.Value;
                        }
                        else if (index == knotsArray.Count - 1)
                        {
                            // This mirrors the start case for the end tangent, using the two spans
                            // before the removed last knot.
                            if (endTangent.HasValue)
                                endTangent = (knotsArray[index - 1] - knotsArray[index - 2]) / (knotsArray[index] - knotsArray[index - 1]) * endTangent.Value;
                        }
                        else
                        {
                            double d0 = knotsArray[index] - knotsArray[index - 1];
                            double d2 = knotsArray[index + 1] - knotsArray[index];
                            // With equal neighbouring spans, shifting every later knot back by one
                            // span keeps the parameter spacing the same.
                            if (Accuracy.EqualDoubles(d0, d2)) // basically preserves k-pos so updating all is easiest
                            {
                                for (int j = index + 1; j < knotsArray.Count; ++j)
                                    knotsArray[j] -= d0;
                            }
                            else
                            {
                                // With unequal spans, the neighbouring tangents are scaled by the
                                // merged span over their own span. Example: d0 = 1 and d2 = 3
                                // scale the left neighbour by 4 and the right neighbour by 4/3.
                                var tgt0 = tangents[index - 1];
                                tangents[index - 1] = new Pair<Vector, Vector>((d2 + d0) / d0 * tgt0.First, tgt0.Second);
                                var tgt2 = tangents[index + 1];
                                tangents[index + 1] = new Pair<Vector, Vector>(tgt2.First, (d2 + d0) / d2 * tgt2.Second);
                            }
                        }
                    }
                    // The knot, its multiplicity and its tangent pair are removed together so that
                    // the three lists stay index-aligned.
                    knotsArray.RemoveAt(index);
                    kMultArray.RemoveAt(index);
                    tangents.RemoveAt(index);
                }

                // set modified start and end knot
                kMultArray[0] = order;
                kMultArray[newPoints.Count - 1] = order;

                // create temp splines between bad knots
                List<int> badIndices = new List<int>();
                for (int i = 0; i < newPoints.Count; ++i)
                {
                    if (kMultArray[i] > bspData.Degree - 1)
                        badIndices.Add(i);
                }

                List<Knot> newKnots = new List<Knot>();
                List<Point3D> newControlPoints = new List<Point3D>();
                for (int i = 0; i < badIndices.Count - 1; ++i)
                {
                    int first = badIndices[i], last = badIndices[i + 1];
                    Vector[] startTangents = new Vector[0];
                    Vector[] endTangents = new Vector[0];
                    // End tangents are only imposed for order 3 and above. Degree 1 has none.
                    if (order > 2)
                    {
                        Vector tangent0 = tangents[first].First, tangent1 = tangents[last].Second;
                        // At the curve's own ends the caller's tangents take priority. Inner
                        // section ends use the evaluated tangent.
                        Vector? first0 = (first == 0 ? startTangent : tangent0);
                        Vector? last1 = (last == newPoints.Count - 1 ? endTangent : tangent1);
                        // A missing end tangent is only filled from the evaluated one when that
                        // tangent's direction is zero. Otherwise the section end is left free.
                        if (!first0.HasValue)
                        {
                            if (tangent0.Direction.IsZero)
                                first0 = tangent0;
                        }
                        if (!last1.HasValue)
                        {
                            if (tangent1.Direction.IsZero)
                                last1 = tangent1;
                        }
                        if (first0.HasValue)
                            startTangents = new[] { first0.Value };
                        if (last1.HasValue)
                            endTangents = new[] { last1.Value };
                    }
                    List<Point3D> pointsToFit = new List<Point3D>();
                    for (int j = badIndices[i]; j <= badIndices[i + 1]; ++j)
                        pointsToFit.Add(newPoints[j]);
                    // If any section cannot be fitted, the loop stops and only the sections joined
                    // so far are used.
                    if (!BSplineMath.InterpolateSplineCurve(order, pointsToFit, startTangents,
                        endTangents, false, out NurbsData data, out IList<Point3D> intPoints))
                        break;

                    Knot[] newCurveKnots = new Knot[data.Knots.Count];
                    for (int j = 0; j < data.Knots.Count; ++j)
                    {
                        // The local knots of a section run over 0..1 and are mapped onto the
                        // section's original knot span. Example: a span of 2..4 and a local knot
                        // of 0.5 give 3.
                        double value = knotsArray[badIndices[i]] + data.Knots[j].Parameter * (knotsArray[badIndices[i + 1]] - knotsArray[badIndices[i]]);
                        newCurveKnots[j] = new Knot(value, data.Knots[j].Multiplicity);
                    }
                    // >1 when wrapping around
                    if (newKnots.Count > 0)
                    {
                        // Neighbouring sections share a joint knot. The previous copy is dropped
                        // and the joint is given multiplicity order - 1, so position stays
                        // continuous across it.
                        newKnots.RemoveAt(newKnots.Count - 1);
                        newCurveKnots[0] = new Knot(newCurveKnots[0].Parameter, order - 1);
                    }
                    newKnots.AddRange(newCurveKnots);

                    // The shared joint control point is likewise kept only once.
                    if (newControlPoints.Count > 0)
                        newControlPoints.RemoveAt(newControlPoints.Count - 1);
                    newControlPoints.AddRange(intPoints);
                }
                int knotCount = newKnots.Count;
                int pointCount = newControlPoints.Count;
                // No fitted section means there is no curve to build.
                if (pointCount == 0 || knotCount == 0)
                    return null;

                bool closed = newPoints[0] == newPoints[newPoints.Count - 1];
                IModelerCurve modelerCurve = DefaultModeler.Modeler.CreateModelerCurve(new BSplineData(new NurbsData(order, closed, false, newKnots), newControlPoints));
                if (modelerCurve is null)
                    return null;

                List<KeyValuePair<int, SplineTangencySide>> tangency = new List<KeyValuePair<int, SplineTangencySide>>();
                if (startTangent.HasValue)
                    tangency.Add(new KeyValuePair<int, SplineTangencySide>(0, SplineTangencySide.Right));
                // The end tangency is keyed by the last knot index of the rebuilt knot list,
                // matching the key rule used elsewhere in this class.
                if (endTangent.HasValue)
                    tangency.Add(new KeyValuePair<int, SplineTangencySide>(newKnots.Count - 1, SplineTangencySide.Left));
                return new SplineCurve(modelerCurve, newPoints, tangency);
            }
        }
        /// <summary>
        /// Evaluates the derivatives at non-discontinuous points of the spline.
        /// </summary>
        /// <param name="order">The order.</param>
        /// <param name="knots">The knots.</param>
        /// <param name="multiplicities">The multiplicities.</param>
        /// <param name="controls">The controls.</param>
        /// <param name="weights">The weights.</param>
        /// <returns></returns>
        private static List<Pair<Vector, Vector>> EvaluateDerivatives(int order, IList<double> knots, IList<int> multiplicities, IList<Point3D> controls, IList<double> weights)
        {
            while (true)
            {
                List<Pair<Vector, Vector>> tangents = new List<Pair<Vector, Vector>>();
                // Works on the expanded knot vector, where every knot is repeated by its
                // multiplicity. Only knots within the valid parameter range [exknots[order-1],
                // exknots[count-order]] get an entry.
                IList<double> exknots = BSplineMath.GetExpandedKnots(knots, multiplicities);
                double firstTanKnot = exknots[order - 1];
                double lastTanKnot = exknots[exknots.Count - order];
                for (int i = 0; i < knots.Count; ++i)
                {
                    if (knots[i].CompareTo(firstTanKnot) != -1 && knots[i].CompareTo(lastTanKnot) != 1)
                    {
                        Vector first = Vector.Zero, last = Vector.Zero;
                        // The last knot has no right side and the first has no left side, so those
                        // slots stay as zero vectors.
                        if (i != knots.Count - 1)
                        {
                            BSplineMath.EvalThrdBsplineCurve(order, controls.Count, false, exknots,
                                controls, weights, 1, SplineTangencySide.Right, knots[i], out Point3D[] vn);
                            // vn[0] is the point and vn[1] is the first derivative.
                            first = new Vector(vn[1].X, vn[1].Y, vn[1].Z);
                        }
                        if (i != 0)
                        {
                            BSplineMath.EvalThrdBsplineCurve(order, controls.Count, false, exknots,
                                controls, weights, 1, SplineTangencySide.Left, knots[i], out Point3D[] vn);
                            last = new Vector(vn[1].X, vn[1].Y, vn[1].Z);
                        }

                        tangents.Add(new Pair<Vector, Vector>(first, last));
                    }
                }
                return tangents;
            }
        }

        /// <summary>
        /// Removes spline points from the spline at the indices specified.
        /// </summary>
        /// <param name="spline">The spline to remove points from.</param>
        /// <param name="index">The index corresponding to the point to remove.</param>
        /// <returns>Returns the modified spline as an ITrimmedCurve.</returns>
        /// <remarks>The .NET doc for this feature is RemoveSplinePoint(ISpline spline, int index). </remarks>
        public static ITrimmedCurve RemoveSplinePoint(ISpline spline, int index)
        {
            return RemoveSplinePoint(spline, ListHelper.Create(index));
        }

        /// <summary>
        /// Removes spline points from the spline at all the indices specified.
        /// </summary>
        /// <param name="spline">The spline to remove points from.</param>
        /// <param name="indices">The indices corresponding to the points to remove.</param>
        /// <returns>Returns the modified spline as an ITrimmedCurve.</returns>
        /// <remarks>The .NET doc for this feature is RemoveSplinePoint(ISpline spline, IEnumerable{int} indices). </remarks>
        public static ITrimmedCurve RemoveSplinePoint(ISpline spline, IEnumerable<int> indices)
        {
            while (true)
            {
                List<int> indicesSorted = new List<int>(indices);
                // Points are removed in ascending order with "- i" compensating for the earlier
                // removals. Duplicate indices would remove an extra point.
                indicesSorted.Sort();
                IList<Point3D> points = new List<Point3D>(spline.GetPoints());
                for (int i = 0; i < indicesSorted.Count; ++i)
                    points.RemoveAt(indicesSorted[i] - i);
                // A curve needs at least two remaining points, otherwise the result is null.
                if (points.Count < 2)
                    return null;

                SplineOptions options = spline.GetSplineOptions();
                // The knot-preserving rebuild is tried first. If it returns null, the general
                // modification below is used.
                if (SplineNonPeriodicOrDerivativesZero(spline, spline.Parameterization.IsPeriodic))
                {
                    Vector? startTangent = (options.StartTangency != SplineTangency.None ? options.StartTangent : (Vector?)null);
                    Vector? endTangent = (options.EndTangency != SplineTangency.None ? options.EndTangent : (Vector?)null);
                    ISpline modifiedNonPeriodicSpline = GetModifiedNonPeriodicSpline(spline, points, indicesSorted, startTangent, endTangent);
                    if (modifiedNonPeriodicSpline != null)
                        return TrimmedCurve.Create(modifiedNonPeriodicSpline);
                }

                return GetModifiedSpline(spline, points, spline.GetSplineOptions());
            }
        }

        /// <summary>
        /// Checks if the spline is NonPeriodic or if its derivatives are zero.
        /// </summary>
        /// <param name="spline">The spline to check.</param>
        /// <param name="periodic">Whether the spline is to be treated as periodic.</param>
        /// <returns>Returns true if the spline is NonPeriodic or if its derivatives are zero.</returns>
        private static bool SplineNonPeriodicOrDerivativesZero(ISpline spline, bool periodic)
        {
            while (true)
            {
                // A non-periodic spline always qualifies.
                if (!periodic)
                    return true;

                Interval interval = spline.GetInterval();
                // A periodic spline qualifies only if the tangent is zero at either end.
                if (spline.Evaluate(interval.Start).Tangent.IsZero)
                    return true;
                if (spline.Evaluate(interval.End).Tangent.IsZero)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Produce a closest matching spline to the spline geometry.
        /// </summary>
        /// <param name="trimmedCurve">The trimmedCurve on the spline.</param>
        /// <param name="spClSpline">The closest matching spline geometry.</param>
        /// <param name="spClInterval">The closest matching spline interval.</param>
        /// <returns>Returns true if the simplification is successful.</returns>
        /// <remarks>The .NET doc for this feature is PseudoSimplify(ITrimmedCurve trimmedCurve,out ISpline spClSpline,out Interval spClInterval). </remarks>
        public static bool MichaelPseudoSimplify(ITrimmedCurve trimmedCurve, out ISpline spClSpline, out Interval spClInterval)
        {
            while (true)
            {
                if (trimmedCurve is null)
                    return TryGetHelper.Failed(out spClSpline, out spClInterval);
                ISpline spline = trimmedCurve.GetGeometry<ISpline>();
                if (spline is null)
                    return TryGetHelper.Failed(out spClSpline, out spClInterval);

                IList<Point3D> points = new List<Point3D>();
                BSplineData bSplineData = ((ISpline)spline).GetBSplineData();
                if (bSplineData is null)
                    return TryGetHelper.Failed(out spClSpline, out spClInterval);
                double? prevParam = null;
                // Each distinct knot contributes the points at 1/3 and 2/3 of the span from the
                // previous distinct knot, plus the knot itself. Example: knots 0 and 3 give the
                // parameters 0, 1, 2, 3.
                foreach (double knotParam in bSplineData.KnotsArray)
                {
                    // Repeated knot values are skipped, so multiplicity adds no samples.
                    if (prevParam is double && knotParam == prevParam)
                        continue;
                    List<double> params_ = new List<double>();
                    for (int i = 1; prevParam is double && i < 3; ++i)
                        params_.Add(prevParam.Value + (knotParam - prevParam.Value) * i / 3);
                    params_.Add(knotParam);
                    prevParam = knotParam;
                    for (int i = 0; i < params_.Count; ++i)
                    {
                        double param = params_[i];
                        Point3D point = spline.Evaluate(param).Point;
                        // Exactly coinciding points are kept once, since the interpolation rejects
                        // repeated points.
                        if (!points.Contains(point))
                            points.Add(point);
                    }
                }

                spClInterval = spline.Parameterization.Range;
                // The end derivatives of the source curve are imposed so that the rebuilt cubic
                // keeps its end directions.
                spClSpline = InterpolateCubic(points, spline.Evaluate(spClInterval.Start).Derivative,
                    spline.Evaluate(spClInterval.End).Derivative, spline.Parameterization.IsPeriodic);
                // On failure both outputs are reset through the failure helper.
                return spClSpline is object || TryGetHelper.Failed(out spClSpline, out spClInterval);
            }
        }
        #region ICurve Members

        #region IHasCurve Members

        ICurve IHasCurve.Curve => this;

        TCurve IHasCurve.GetCurve<TCurve>() => this as TCurve;

        #endregion

        #endregion ICurve Members

        #region Methods and Properties

        /// <summary>
        /// These are the edit points the curve passes through. When null, they are recomputed
        /// lazily from the unique knots.
        /// </summary>
        private IList<Point3D> dataPoints;

        /// <summary>
        /// Maps a knot index to the side (Right at the start, Left at the end) on which a tangent
        /// is held fixed.
        /// </summary>
        private LittleDictionary<int, SplineTangencySide> tangentSettings;

        /// <summary>
        /// This is filled by the first GetNurbsData call and not refreshed afterwards.
        /// </summary>
        [NonSerialized]
        private ControlPoint[] cachedControlPoints;

        [NonSerialized]
        internal IModelerCurve modelerCurve;

        internal SplineCurve(IDeserializationProxy proxy)
        {
        }

        /// <summary>
        /// Fills the specified <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param><exception cref="T:System.Security.SecurityException">The caller does not have the required permission. </exception>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            while (true)
            {
                // An empty or missing point list is written as null so that deserialization can
                // recompute the points.
                if (dataPoints != null && dataPoints.Count > 0)
                {
                    Point3D[] pointsArray = CollectionHelper.ToArray(dataPoints);
                    info.AddValue("pointsArray", pointsArray);
                }
                else
                    info.AddValue("pointsArray", null);

                // Options are derived from the live curve, so modelerCurve must be set when
                // serializing.
                SplineOptions splineOptions = this.GetSplineOptions();
                info.AddValue("splineOptions", splineOptions);

                // A missing B-spline definition is written as an empty default so that every field
                // is always present.
                BSplineData bspData = modelerCurve.GetBSplineData();
                if (bspData is null)
                    bspData = new BSplineData();

                info.AddValue("degree", bspData.Degree);

                info.AddValue("isPeriodic", bspData.IsPeriodic);

                info.AddValue("knotsArray", bspData.KnotsArray);

                info.AddValue("knotMultiplicityArray", bspData.KnotMultiplicityArray);

                info.AddValue("vertexDimension", bspData.VertexDimension);

                info.AddValue("vertexArray", bspData.VertexArray);

                info.AddValue("weightsArray", bspData.WeightsArray);

                // The proxy type makes deserialization go through the versioned data holder, which
                // then calls SetObjectData.
                DeserializationProxy.SetType(info, typeof(SplineCurve_v1));
                return;
            }
        }

        /// <summary>
        /// Sets the object data.
        /// </summary>
        /// <param name="data">The data.</param>
        internal void SetObjectData(SplineCurve_v1 data)
        {
            try
            {
                // Null or empty saved points leave dataPoints null, so they are rebuilt from the
                // knots on first use.
                if (data.pointsArray is null || data.pointsArray.Length == 0)
                    dataPoints = null;
                else
                    dataPoints = new List<Point3D>(CollectionHelper.Create(data.pointsArray));
                if (data.splineOptions.StartTangency != SplineTangency.None ||
                    data.splineOptions.EndTangency != SplineTangency.None)
                {
                    // Tangency keys follow the saved knot count: 0 for the start and count - 1 for
                    // the end.
                    tangentSettings = GetTangentSettingsFromOptions(data.splineOptions, data.knotsArray.Length);
                }
                BSplineData bspData = new BSplineData();
                bspData.Degree = data.degree;
                bspData.IsPeriodic = data.isPeriodic;
                bspData.KnotsArray = data.knotsArray;
                bspData.KnotMultiplicityArray = data.knotMultiplicityArray;
                bspData.VertexDimension = data.vertexDimension;
                bspData.VertexArray = data.vertexArray;
                // An empty weights array is left unset, which makes the curve non-rational.
                if (data.weightsArray != null && data.weightsArray.Length != 0)
                    bspData.WeightsArray = data.weightsArray;
                bspData.SetClosed();
                // In standalone runs the method returns here, so no modeler curve is created and
                // the fallback below is skipped as well.
                if (RuntimeHelper.IsStandalone)
                    return;

                modelerCurve = DefaultModeler.Modeler.CreateModelerCurve(bspData);
            }
            catch
            {
                // OK
            }
            if (modelerCurve is null) //Fallback to a linear curve
            {
                // The fallback is a degree-1 segment with both ends at the origin.
                BSplineData bspData = new BSplineData(new NurbsData(
                    2, false, false,
                    new Knot[] { new Knot(0, 1), new Knot(1, 1) }),
                    new ControlPoint[] { new ControlPoint(Point3D.Origin, 1), new ControlPoint(Point3D.Origin, 1) });
                modelerCurve = DefaultModeler.Modeler.CreateModelerCurve(bspData);
            }
        }
        private static LittleDictionary<int, SplineTangencySide> GetTangentSettingsFromOptions(SplineOptions options, int knots)
        {
            var result = new LittleDictionary<int, SplineTangencySide>();
            if (options.StartTangency != SplineTangency.None)
                result[0] = SplineTangencySide.Right;
            if (options.EndTangency != SplineTangency.None)
                result[knots - 1] = SplineTangencySide.Left;
            return result;
        }

        private bool ValidateTangentSettings()
        {
            if (tangentSettings is null)
                return true;
            var multiplicities = GetBSplineData().KnotMultiplicityArray;
            foreach (var pair in tangentSettings)
            {
                // Keys must index an existing knot.
                if (pair.Key < 0 || pair.Key >= multiplicities.Length)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SplineCurve"/> class for the IModelerCurve. 
        /// </summary>
        /// <param name="modelerCurve">The IModelerCurve for the spline. If null, the data for the curve will be generated based on dataPoints.</param>
        /// <remarks>
        /// For each spline curve, there's a <see cref="OblaLio.Geometry.IModelerCurve"/>. A <see cref="OblaLio.Geometry.IModelerCurve"/> is a type of <see cref="OblaLio.Geometry.ICurve"/> that 
        /// defines the geometric type of the spline curve.
        /// </remarks>
        public SplineCurve(IModelerCurve modelerCurve)
        {
            dataPoints = null;
            this.modelerCurve = modelerCurve;
        }

        /// <summary>
        /// The spline of the modeler curve through the given edit points (null: computed from the
        /// knots), its tangents held on the given sides of the given knots.
        /// </summary>
        public SplineCurve(IModelerCurve modelerCurve, IList<Point3D> dataPoints,
            IEnumerable<KeyValuePair<int, SplineTangencySide>> tangentSettings) : this(modelerCurve)
        {
            this.dataPoints = dataPoints;
            if (tangentSettings is null)
                return;
            this.tangentSettings = new LittleDictionary<int, SplineTangencySide>();
            foreach (KeyValuePair<int, SplineTangencySide> pair in tangentSettings)
                this.tangentSettings[pair.Key] = pair.Value;
        }

        /// <summary>
        /// As above, with the tangents the options hold at the curve's ends.
        /// </summary>
        public SplineCurve(IModelerCurve modelerCurve, IList<Point3D> dataPoints, SplineOptions options)
            : this(modelerCurve, dataPoints, GetTangentSettingsFromOptions(options, modelerCurve.GetBSplineData().KnotsArray.Length))
        {
        }

        /// <summary>
        /// A copy with its own modeler curve.
        /// </summary>
        private SplineCurve(SplineCurve other)
            : this(((ICurve)other.modelerCurve).Clone() as IModelerCurve, other.dataPoints is null ? null : new List<Point3D>(other.dataPoints), other.tangentSettings)
        {
        }

        internal static SplineTangency DetermineSplineTangencyOption(ICurveEvaluation curveEval)
        {
            try
            {
                // A non-zero second derivative at an end is recorded as curvature-continuous
                // tangency.
                if (!Accuracy.LengthIsZero(curveEval.Derivative2.Magnitude))
                    return SplineTangency.CurvatureContinuous;
            }
            catch (Exception)
            {
                // Not every representation of the spline actually supports computing a Derivative2.
                // In that case, fall back to SplineTangency.None.
            }
            return SplineTangency.None;
        }

        /// <summary>
        /// Produces a <see cref="OblaLio.Modeler.SplineCurve"/> with the specified B-spline data.
        /// </summary>
        /// <param name="bsData">The <see cref="OblaLio.Geometry.BSplineData"/> to create the <see cref="OblaLio.Modeler.SplineCurve"/> with.</param>
        /// <returns>Returns the newly created <see cref="OblaLio.Modeler.SplineCurve"/> object. Returns null if the operation failed (e.g., if the B-spline data contained in the parameter bsData is invalid).</returns>
        /// <remarks>This method invokes Create with the appropriate arguments. 
        /// To create a periodic spline, pass in a BSplineData object with a VertexArray that has two duplicate control points (the firm and last point) 
        /// and a KnotMultiplicityArray that has missing knots set to zero. If you have a K-vector that is different from what is required 
        /// for a periodic spline, then you can pass the Spline through the Modeler giving the Modeler points and asking it to create a 
        /// curve via the InterpolateSplineCurve method.
        /// </remarks>
        public static SplineCurve Create(BSplineData bsData)
        {
            while (true)
            {
                if (bsData is null)
                    return null;
                IModelerCurve surface = DefaultModeler.Modeler.CreateModelerCurve(bsData);
                if (surface is null)
                    return null;

                SplineOptions options = new SplineOptions();
                IParameterization parameterization = surface.Parameterization;
                // End tangency is only derived for non-periodic curves. Periodic ones keep the
                // default options.
                if (!parameterization.IsPeriodic)
                {
                    Interval range = parameterization.Range;
                    options.StartTangency = DetermineSplineTangencyOption(surface.Evaluate(range.Start));
                    options.EndTangency = DetermineSplineTangencyOption(surface.Evaluate(range.End));
                }

                return new SplineCurve(surface, null, options);
            }
        }

        /// <summary>
        /// Produces an open <see cref="OblaLio.Modeler.SplineCurve"/> containing the specified points, its end tangents determined automatically.
        /// </summary>
        public static ISpline InterpolateCubic(IList<Point3D> points)
        {
            return InterpolateCubic(points, null, null, false);
        }

        /// <summary>
        /// Produces a <see cref="OblaLio.Modeler.SplineCurve"/> containing the specified points, periodic or open, its end tangents determined automatically.
        /// </summary>
        public static ISpline InterpolateCubic(IList<Point3D> points, bool isPeriodic)
        {
            return InterpolateCubic(points, null, null, isPeriodic);
        }

        /// <summary>
        /// Produces a <see cref="OblaLio.Modeler.SplineCurve"/> containing the specified points.
        /// </summary>
        /// <param name="pointsIn">The points to be contained in the returned curve.</param>
        /// <param name="startTangent">The derivative corresponding to the spline curve's derivative at the first point (supply null for the computer to automatically determine the starting tangent).</param>
        /// <param name="endTangent">The derivative corresponding to the spline curve's derivative at the last point (supply null for the computer to automatically determine the ending tangent).</param>
        /// <param name="periodic">true if the returned spline is to be periodic, false otherwise.</param>
        /// <returns>Returns the <see cref="OblaLio.Modeler.SplineCurve"/> created using the specified points. This method returns null when the operation failed.</returns>
        public static ISpline InterpolateCubic(IList<Point3D> pointsIn, Vector? startTangent, Vector? endTangent, bool periodic)
        {
            while (true)
            {
                if (pointsIn.Count < 2)
                    return null;

                List<Point3D> points = new List<Point3D>(pointsIn);
                // A periodic curve must close, so the first point is appended when the ends
                // differ.
                if (periodic && points[points.Count - 1] != points[0])
                    points.Add(points[0]);
                // remove duplicate points
                {
                    // Consecutive identical points are collapsed, because interpolation through
                    // repeated points fails. Example: A, A, B becomes A, B.
                    int i = 1;
                    while (i < points.Count)
                    {
                        if (points[i] == points[i - 1])
                            points.RemoveAt(i);
                        else
                            ++i;
                    }
                }
                // Collapsing can leave fewer than two points.
                if (points.Count < 2)
                    return null;

                // Order 4 means a cubic interpolation.
                if (!BSplineMath.InterpolateSplineCurve(4, points,
                        startTangent.HasValue ? new[] { startTangent.Value } : new Vector[0],
                        endTangent.HasValue ? new[] { endTangent.Value } : new Vector[0], periodic,
                        out NurbsData nd, out IList<Point3D> points3d))
                {
                    return null;
                }

                // reject singular curves
                double pcc = BSplineMath.MeasureSingularBsplineCurve(nd, points3d, null);
                // Curves whose singularity measure is below 1e-8 are rejected as degenerate.
                if (pcc < 1e-8)
                    return null;

                IModelerCurve surface = DefaultModeler.Modeler.CreateModelerCurve(new BSplineData(nd, points3d));
                if (surface == null)
                    return null;

                List<KeyValuePair<int, SplineTangencySide>> tangency = new List<KeyValuePair<int, SplineTangencySide>>();
                if (startTangent.HasValue)
                    tangency.Add(new KeyValuePair<int, SplineTangencySide>(0, SplineTangencySide.Right));
                if (endTangent.HasValue)
                    tangency.Add(new KeyValuePair<int, SplineTangencySide>(surface.GetBSplineData().KnotsArray.Length - 1, SplineTangencySide.Left));
                return new SplineCurve(surface, points, tangency);
            }
        }

        /// <summary>
        /// Produces a piecewise-linear spline curve passing through the specified ordered list of points.
        /// </summary>
        /// <param name="pointList">The list of points through which the polyline should pass.</param>
        /// <returns>Returns the <see cref="OblaLio.Modeler.SplineCurve"/> created using the specified points that are used in the polyline.</returns>
        public static SplineCurve CreatePolyLine(IList<Point3D> pointList)
        {
            while (true)
            {
                BSplineData bsData = new BSplineData();

                int n = pointList.Count;
                // At least two points are needed.
                if (n <= 1)
                    return null;
                // Knots are spaced evenly over 0..1. Example: n = 3 gives 0, 0.5, 1.
                double incr = 1.0 / (double)(n - 1);
                double[] KnotsArray = new double[n];

                for (int i = 1; i + 1 < n; ++i)
                {
                    KnotsArray[i] = incr * i;
                }
                KnotsArray[0] = 0;
                KnotsArray[n - 1] = 1.0;

                int[] KnotMultiplicityArray = new int[n];
                for (int i = 1; i + 1 < n; ++i)
                {
                    KnotMultiplicityArray[i] = 1;
                }
                // For degree 1 (order 2), end multiplicity 2 clamps the curve to the first and
                // last point, and interior multiplicity 1 puts each interior point on the curve as
                // a corner.
                KnotMultiplicityArray[0] = KnotMultiplicityArray[n - 1] = 2;
                double[] VertexArray = new double[n * 3];

                for (int i = 0; i < n; ++i)
                {
                    VertexArray[i * 3] = pointList[i].X;
                    VertexArray[i * 3 + 1] = pointList[i].Y;
                    VertexArray[i * 3 + 2] = pointList[i].Z;
                }

                // Unit weights keep the curve non-rational in effect.
                double[] WeightsArray = new double[n];
                for (int i = 0; i < n; ++i)
                    WeightsArray[i] = 1.0;

                bsData.Degree = 1;
                bsData.VertexDimension = 3;
                // Closure is detected within length tolerance, yet the curve is never made
                // periodic.
                bsData.IsClosed = Accuracy.LengthIsZero((pointList[0] - pointList[n - 1]).Magnitude);
                bsData.IsPeriodic = false;
                bsData.KnotMultiplicityArray = KnotMultiplicityArray;
                bsData.KnotsArray = KnotsArray;
                bsData.VertexArray = VertexArray;
                bsData.WeightsArray = WeightsArray;

                return Create(bsData);
            }
        }

        /// <summary>
        /// Retrieves the BSpline data for this curve. Control vertices for a SplineCurve are expanded to what they would be for the equivalent Nurbs geometry.
        /// </summary>
        /// <returns>Returns the <see cref="OblaLio.Geometry.BSplineData"/> data associated with the curve.</returns>
        public BSplineData GetBSplineData()
        {
            return modelerCurve?.GetBSplineData();
        }

        //	---- call IModelerCurve.ClampBSplineKnots ----
        /// <summary>
        /// Clamps the spline knots.
        /// </summary>
        /// <returns></returns>
        public bool ClampBSplineKnots()
        {
            return modelerCurve?.ClampBSplineKnots() ?? false;
        }

        /// <summary>
        /// Retrieves the NURBS curve data for the curve.
        /// </summary>
        /// <param name="data">(Returned) The associated <see cref="OblaLio.Geometry.NurbsData"/>.</param>
        /// <param name="controlPoints">(Returned) A collection of <see cref="OblaLio.Geometry.ControlPoint"/> weighted points associated with the curve.</param>
        public void GetNurbsData(out NurbsData data, out IList<ControlPoint> controlPoints)
        {
            for (;;)
            {
                if (modelerCurve is null)
                {
                    data = null;
                    controlPoints = EmptyList<ControlPoint>.Default;
                }
                else
                {
                    modelerCurve.GetNurbsData(out data, out controlPoints);
                    // Control points are cached only on the first call, and later calls leave the
                    // cache as it is.
                    if (cachedControlPoints is null)
                    {
                        cachedControlPoints = new ControlPoint[controlPoints.Count];
                        controlPoints.CopyTo(cachedControlPoints, 0);
                    }
                }
                return;
            }
        }
    
        /// <summary>
        /// Gets the IModelerCurve instance for this spline curve.
        /// </summary>
        /// <returns>Returns the IModelerCurve instance for this spline curve.</returns>
        public IModelerCurve GetModelerCurve() => modelerCurve;

        /// <summary>
        /// Produces a <see cref="OblaLio.Geometry.ISpline"/> with the specified Bezier-spline data.
        /// </summary>
        /// <param name="bezCtrlPoints">
        /// A list of control points that define a Bezier-Spline of any degree.
        /// </param>
        /// <returns>Returns the newly created ISpline object.</returns>
        /// <remarks>The .NET doc for this feature is CreateFromBezier(IList{Point3D} bezCtrlPoints). </remarks>
        /// <example>
        ///  This example shows how to generate a Bezier Spline given 2 control points.
        ///  <code LineNumbers="true">
        ///  public static void CreateBSpline(
        ///      IList<Point3D> bezCtrlPoints = null )
        ///  {
        ///      if( bezCtrlPoints == null )
        ///      {
        ///          bezCtrlPoints = new[]
        ///          {new Point3D(0,0,0), new Point3D(0,10,0)};
        ///      }
        ///
        ///      SplineCurve spline = SplineCurve.CreateFromBezier( bezCtrlPoints ) as SplineCurve;
        ///
        ///      // Extract Bspline data from spline curve
        ///      BSplineData bspData = spline.GetBSplineData();
        ///
        ///      // create the Bspline from the data
        ///      GeometryDefinition gdef = GeometryDefinition.CreateFromBSplineData(
        ///      bspData.KnotMultiplicityArray,
        ///      bspData.KnotsArray, bspData.VertexArray,
        ///      bspData.VertexDimension, bspData.Dimension, bspData.Degree,
        ///      bspData.IsRational, bspData.IsPeriodic,
        ///      bspData.WeightsArray,
        ///      bspData.DegenerateKnots );
        ///
        ///       Design design2 = Window.ActiveWindow.Document.MainPart.Master.ParentDesign.CreateChild();
        ///       Design.SetActive( design2 );
        ///       design2.GetRootPart().CreateCurveBody( gdef, Matrix.Identity );
        ///   }
        /// </code>
        /// </example>
        public static ISpline CreateFromBezier(ICollection<Point3D> bezCtrlPoints)
        {
            while (true)
            {
                int numCtrlPoints = bezCtrlPoints.Count;
                if (numCtrlPoints < 2)
                    return null;

                var data = new BSplineData();

                // n control points make one Bézier piece of degree n - 1, clamped with degree + 1
                // multiplicity at both ends of 0..1. Example: 2 points give a degree-1 line.
                data.Degree = numCtrlPoints - 1;
                data.IsPeriodic = false;
                data.KnotMultiplicityArray = new int[2];
                data.KnotMultiplicityArray[0] = data.Degree + 1;
                data.KnotMultiplicityArray[1] = data.Degree + 1;
                data.KnotsArray = new double[2];
                data.KnotsArray[0] = 0;
                data.KnotsArray[1] = 1.0;

                data.VertexDimension = 3;
                data.VertexArray = new double[data.VertexDimension * numCtrlPoints];

                int index = 0;
                foreach (var point in bezCtrlPoints)
                {
                    // Coordinates are written flat as x, y, z per point.
                    data.VertexArray[index++] = point[0];
                    data.VertexArray[index++] = point[1];
                    data.VertexArray[index++] = point[2];
                }

                data.WeightsArray = null;

                return SplineCurve.Create(data);
            }
        }

        /// <summary>
        /// Modifies a spline to pass through specified points.
        /// </summary>
        /// <param name="spline">The spline to be modified.</param>
        /// <param name="points">The points for the spline to pass through.</param>
        /// <param name="options">The options to be used to modify the spline.</param>
        /// <returns>Returns a new trimmed curve as a result of modifying the spline.</returns>
        /// <remarks>The .NET doc for this feature is GetModifiedSpline(ISpline spline, IList{Point3D} points, SplineOptions options). </remarks>
        public static ITrimmedCurve GetModifiedSpline(ISpline spline, IList<Point3D> points, SplineOptions options)
        {
            while (true)
            {
                Vector? startTangent = options.StartTangency != SplineTangency.None ? options.StartTangent : (Vector?)null;
                Vector? endTangent = options.EndTangency != SplineTangency.None ? options.EndTangent : (Vector?)null;
                ISpline simplified;
                // The knot-preserving rebuild applies only when there is one point per existing
                // knot. Otherwise a fresh cubic is interpolated.
                if (SplineNonPeriodicOrDerivativesZero(spline, options.Periodic) && spline.KnotCount == points.Count)
                    simplified = GetModifiedNonPeriodicSpline(spline, points, EmptyList<int>.Default, startTangent, endTangent);
                else
                    simplified = InterpolateCubic(points, startTangent, endTangent, options.Periodic);
                if (simplified != null)
                    return TrimmedCurve.Create(simplified);
                return null;
            }
        }

        private ISpline MakeCopy()
        {
            if (modelerCurve is null)
                return null;
            // A copy is only possible when a modeler curve exists, otherwise the result is null.
            return new SplineCurve(this);
        }

        private void ComputeDataPoints()
        {
            while (true)
            {
                // This list is assigned before any early return, so later calls never recompute a
                // curve without a modeler curve.
                dataPoints = new List<Point3D>();

                if (modelerCurve is null)
                    return;

                BSplineData bspData = modelerCurve.GetBSplineData();
                if (bspData is object)
                {
                    // use unique knots because some have a multiplicity greater than 1
                    var knots = bspData.GetUniqueAndValidKnots();
                    foreach (var knot in knots)
                    {
                        if (modelerCurve.Evaluate(knot) is ICurveEvaluation eval)
                            dataPoints.Add(eval.Point);
                        else
                            Debug.UnexpectedCase();
                    }
                }
                else
                {
                    // Without B-spline data, the start, middle and end of the interval stand in as
                    // edit points.
                    Interval interval = modelerCurve.GetInterval();
                    dataPoints.Add(modelerCurve.Evaluate(interval.Low).Point);
                    dataPoints.Add(modelerCurve.Evaluate(interval[0.5]).Point);
                    dataPoints.Add(modelerCurve.Evaluate(interval.High).Point);
                }

                return;
            }
        }

        // ISpline MakeTransformedCopy
        private ISpline MakeTransformedCopy(Matrix trans)
        {
            while (true)
            {
                if (trans is null)
                    throw new ArgumentNullException("trans", "Matrix trans");

                // The identity transform returns a plain copy.
                if (trans.IsIdentity)
                    return MakeCopy();

                IModelerCurve curve = null;
                Point3D[] newDataPoints = null;

                if (modelerCurve != null)
                    curve = modelerCurve.CreateTransformedCopy(trans) as IModelerCurve;

                if (dataPoints != null)
                {
                    Point3D[] newPoints = new Point3D[dataPoints.Count];
                    int i = 0;
                    foreach (Point3D point in dataPoints)
                    {
                        // Cached edit points are transformed alongside the curve so that they stay
                        // on it.
                        newPoints[i] = trans * point;
                        ++i;
                    }
                    newDataPoints = newPoints;
                }

                // Tangency keys stay valid because transforming changes no knots.
                return new SplineCurve(curve, newDataPoints, tangentSettings);
            }
        }
        private ISpline MirrorSpline(IPlane plane)
        {
            while (true)
            {
                if (modelerCurve.Mirror(plane) is IModelerCurve curve)
                {
                    Point3D[] newDataPoints = null;
                    if (dataPoints != null)
                    {
                        newDataPoints = new Point3D[dataPoints.Count];
                        int i = 0;
                        foreach (Point3D point in dataPoints)
                        {
                            newDataPoints[i] = point.Mirror(plane);
                            ++i;
                        }
                    }

                    // Mirroring keeps the knot order, so the tangency keys are reused as they are.
                    return new SplineCurve(curve, newDataPoints, tangentSettings);
                }
                return null;
            }
        }
        /// <summary>
        /// Retrieves a collection of points generated by the spline curve's definition.
        /// </summary>
        /// <returns>Returns the list of control vertices associated with the curve.</returns>
        /// <remarks><para>
        /// Since the Modeler's performance is so much better, the performance sensitive tasks should use any method that takes an Interval  used 
        /// in conjunction with TessellateInterval or this method.  Examples of such tasks are drawing geometry, exporting geometry and so on.
        /// </para>
        /// <para>
        /// This method will return different points depending on whether the <see cref="OblaLio.Modeler.SplineCurve"/> is being tessellated or
        /// whether the <see cref="OblaLio.Geometry.ISpline"/> methods are being called directly.  When <see cref="GetPoints"/> is called
        /// directly, the edit nodes from the spline are returned since the curve was created using the edit nodes.  When Tessellation occurs
        /// the points returned depend upon the chordal deviation of the requested tessellation.
        /// </para>
        /// </remarks>
        public IList<Point3D> GetPoints()
        {
            // Points are computed lazily on first access.
            if (dataPoints == null)
                ComputeDataPoints();
            return dataPoints;
        }

        /// <summary>
        /// Retrieves a control point.
        /// </summary>
        /// <param name="index">The index for the control point to be retrieved from the list, which can be generated by GetNurbsData.</param>
        /// <returns>Returns the <see cref="OblaLio.Geometry.ControlPoint"/> specified by the input index.</returns>
        public ControlPoint GetControlPoint(int index)
        {
            // The cache is filled on demand. The index must be within the control point count.
            if (cachedControlPoints is null)
                GetNurbsData(out _, out _);
            return cachedControlPoints[index];
        }
        public ICollection<KeyValuePair<int, SplineTangencySide>> TangentSettings
        {
            get
            {
                if (tangentSettings is null)
                    return EmptyDictionary<int, SplineTangencySide>.Default;
                return tangentSettings.AsReadOnly();
            }
        }

        /// <summary>
        /// Retrieves the <see cref="OblaLio.Geometry.SplineOptions"/> that were used described this curve.
        /// </summary>
        /// <returns>Returns the <see cref="OblaLio.Geometry.SplineOptions"/> object containing the options for the curve.</returns>
        public SplineOptions GetSplineOptions()
        {
            while (true)
            {
                SplineOptions result = new SplineOptions();
                result.Periodic = modelerCurve.Parameterization.IsPeriodic;
                Interval range = modelerCurve.GetInterval();
                // The end derivatives are always filled in, but they count as imposed only when a
                // tangency entry exists.
                result.StartTangent = Evaluate(range.Start).Derivative;
                result.EndTangent = Evaluate(range.End).Derivative;
                if (tangentSettings != null)
                {
                    if (tangentSettings.ContainsKey(0))
                        result.StartTangency = SplineTangency.CurvatureContinuous;
                    // The end tangency is keyed by the last knot index.
                    if (tangentSettings.ContainsKey(GetBSplineData().KnotsArray.Length - 1))
                        result.EndTangency = SplineTangency.CurvatureContinuous;
                }
                return result;
            }
        }

        /// <summary>
        /// Retrieves the start and end parameters of the two end points of the spline.
        /// </summary>
        /// <returns>Returns the <see cref="OblaLio.Geometry.Interval"/> specifying the start and end parameters of this curve.</returns>
        public Interval GetInterval()
        {
            return modelerCurve.GetInterval();
        }

        /// <summary>
        /// Returns the count of knots.
        /// </summary>
        /// <remarks>The .NET doc for this feature is KnotCount. </remarks>
        public int KnotCount
        {
            get
            {
                // This counts edit points, one per unique valid knot, and not entries in the raw
                // knot array.
                if (dataPoints == null)
                    ComputeDataPoints();
                return dataPoints.Count;
            }
        }

        /// <summary>
        /// Evaluates the derivatives of the spline at a given point and side.
        /// </summary>
        /// <param name="param">The parameter. 0 is the start point of the curve, 1 is the end point.</param>
        /// <param name="n">The degree of the derivative. 0 is the spline; 1 the first derivative; etcetera.</param>
        /// <param name="side">The side of the param for evaluation.</param>
        /// <returns>Returns a vector that is the derivative of the spline curve.</returns>
        public Vector EvaluateDerivative(double param, int n, SplineTangencySide side)
        {
            while (true)
            {
                BSplineData bspData = GetBSplineData();

                // Order is the degree plus one, and the control count comes from the flat vertex
                // array divided by its dimension.
                int order = bspData.Degree + 1;
                int controlsCount = bspData.VertexArray.Length / bspData.VertexDimension;
                IList<double> expandedKnots = BSplineMath.GetExpandedKnots(bspData.KnotsArray, bspData.KnotMultiplicityArray);
                IList<Point3D> controlPoints = BSplineMath.UnflattenPointArray(bspData.VertexArray, bspData.VertexDimension);
                BSplineMath.EvalThrdBsplineCurve(order, controlsCount, false, expandedKnots, controlPoints, bspData.WeightsArray, n, side, param, out Point3D[] value);
                // value[n] holds the n-th derivative at param.
                return new Vector(value[n].X, value[n].Y, value[n].Z);
            }
        }

        /// <summary>
        /// Find the self-intersections of a spline curve on a given interval.
        /// </summary>
        /// <param name="interval">The interval to be searched for self-inetersections.</param>
        /// <returns>Returns the collection of double parameter values corresponding to the intersections. The points are guaranteed to be no closer than <see cref="OblaLio.Geometry.Accuracy.Intersect"/>. </returns>
        public ICollection<double> FindSelfIntersections(Interval interval)
        {
            if (modelerCurve != null)
                return modelerCurve.FindSelfIntersections(interval);
            else
                return EmptyCollection<double>.Default;
        }

        /// <summary>
        /// Attempts to find spans of high curvature.
        /// </summary>
        /// <param name="curvature">The curvature. <paramref name="curvature"/>Any curvature above this value will be reported if it can be found..</param>
        /// <returns>
        /// Returns the <see cref="Interval"/>s over which the curvature exceeds the given threshold.
        /// Any critical feature in the curve with a curvature exceeding <paramref name="curvature"/> should be found.
        /// </returns>
        /// <remarks>
        /// <para>
        /// The routine assumes worst case spiraling, such that segments are merged if corner points are under a threshold of .01,
        /// This value is mostly for degenerate cases, and should not be relied upon.
        /// </para>
        /// </remarks>
        public IList<Interval> TryFindHighCurvatureSpans(double curvature)
        {
            if (modelerCurve is null)
                return EmptyList<Interval>.Default;

            return modelerCurve.TryFindHighCurvatureSpans(curvature);
        }

        /// <summary>
        /// Gets a list of discontinuities of a spline curve.
        /// </summary>
        /// <remarks>Retrieves a list of parameters for the continuity loss points for the curve.
        /// If two consecutive knot points are within <see cref="OblaLio.Geometry.Accuracy.Intersect"/>, 
        /// then, only one of the parameters is returned.</remarks>
        /// <returns>Returns the collection of double parameters for the continuity loss points.</returns>
        public ICollection<double> Discontinuities
        {
            get
            {
                if (modelerCurve is null)
                    return EmptyList<double>.Default;
                return modelerCurve.Discontinuities;
            }
        }

        /// <summary>
        /// Repairs a spline curve with zero length curve segments.
        /// </summary>
        /// <param name="tol">(IGNORED) Repair tolerance. Curves can't be tolerant, this is not used.</param>
        /// <param name="newSpline">Returns the repaired spline curve data.</param>
        /// <returns>Returns the one of the following values from the GeometryRepairStatus enum: 
        /// <list type="bullet">
        /// <description>
        /// <item><description>none: The geometry did not need repair.</description></item>
        /// <item><description>repaired: The geometry was repaired.</description></item>
        /// <item><description>failed: The geometry needed repair, but the repair operation failed.</description></item></description></list>
        /// </returns>
        public GeometryRepairStatus Repair(double tol, out ISpline newSpline)
        {
            newSpline = null;
            if (modelerCurve is null)
                return GeometryRepairStatus.None;

            GeometryRepairStatus status = modelerCurve.Repair(tol, out IModelerNurbsCurve repairedCurve);
            if (repairedCurve != null)
                newSpline = new SplineCurve(repairedCurve);
            return status;
        }

        /// <summary>
        /// Returns a new spline after a scale is applied.
        /// </summary>
        /// <param name="scale">The non-uniform scale to be applied.</param>
        /// <returns>Returns the new scaled copy of the spline.</returns>
        public ISpline CreateScaledCopy(NonUniformScale scale)
        {
            while (true)
            {
                if (scale.IsIdentity)
                    return MakeCopy();

                // Works on a copy of the data, so this curve is not changed.
                BSplineData bsData = new BSplineData(GetBSplineData());
                double[] newVertex = new double[bsData.VertexArray.Length];

                // The index advances inside the body, three values per point, so only
                // 3-dimensional vertices are handled.
                for (int i = 0; i < bsData.VertexArray.Length;)
                {
                    Point3D pt = new Point3D(
                        bsData.VertexArray[i], bsData.VertexArray[i + 1], bsData.VertexArray[i + 2]);
                    Point3D newPt = scale * pt;
                    newVertex[i++] = newPt.X;
                    newVertex[i++] = newPt.Y;
                    newVertex[i++] = newPt.Z;
                }
                bsData.VertexArray = newVertex;
                return SplineCurve.Create(bsData);
            }
        }

        /// <summary>
        /// Creates a copy of the spline with a subset of its control points transformed by the input transformation.
        /// </summary>
        /// <param name="startParam">The start of the range for which the returned spline curve is valid.</param>
        /// <param name="endParam">The end of the range for which the returned spline curve is valid.</param>
        /// <param name="trans">The transformation matrix that defines the transformation to apply to the new spline.</param>
        /// <returns>Returns a new copy of the spline curve geometry with a transformation applied to it.</returns>
        public ISpline CreateTransformedCopy(double startParam, double endParam, Matrix trans)
        {
            while (true)
            {
                if (trans.IsIdentity)
                    return MakeCopy();

                BSplineData bsData = GetBSplineData();
                int degree = bsData.Degree;

                // find knots that fits | degree + 1? |
                int start = -1;
                int end = -1;
                double tolerance = 1e-10;
                int vertexCount = 0;
                // vertexCount accumulates the multiplicities, so vertexCount - 1 is the last
                // expanded-knot index at or before each parameter, within a tolerance of 1e-10.
                for (int i = 0; i < bsData.KnotsArray.Length; ++i)
                {
                    double knot = bsData.KnotsArray[i];
                    vertexCount += bsData.KnotMultiplicityArray[i];
                    if (knot - tolerance < startParam)
                        start = vertexCount - 1;
                    if (knot - tolerance < endParam)
                        end = vertexCount - 1;
                }
                // A parameter before the first knot gives no match and returns null.
                if (start < 0 || end < 0)
                    return null;

                int dimension = bsData.VertexDimension;
                int startVertex, endVertex;
                // A range that sits at the first valid knot transforms only the first vertex, and
                // one at the last knot transforms only the last vertex.
                if (start == end && start == degree)
                {
                    //	---- special case deal with start of wrap around ----
                    startVertex = endVertex = 0;
                }
                else if (start == end && start == vertexCount - 1)
                {
                    //	---- special case deal with end of wrap around ----
                    startVertex = endVertex = bsData.VertexArray.Length / dimension - 1;
                }
                else
                {
                    //	---- special cases failed, use general method ----
                    startVertex = start - (degree / 2 + 1) + 1 - 1;
                    endVertex = end - (degree / 2 + 1) + 1 - 1;
                }
                for (int vertex = startVertex; vertex <= endVertex; ++vertex)
                {
                    int i = dimension * vertex;
                    Point3D pt = trans * new Point3D(
                        bsData.VertexArray[i], bsData.VertexArray[i + 1], (dimension == 3 ? bsData.VertexArray[i + 2] : 0));
                    bsData.VertexArray[i] = pt.X;
                    bsData.VertexArray[i + 1] = pt.Y;
                    if (dimension == 3)
                        bsData.VertexArray[i + 2] = pt.Z;
                }

                return SplineCurve.Create(bsData);
            }
        }

        /// <summary>
        /// Creates a spline curve representing the input spline curve extended with the desired parameterization
        /// and with a linear extension method determined by the specified boolean variable input.
        /// </summary>
        /// <param name="desiredInterval">The desired extended domain.</param>
        /// <param name="extendLinearly">If true, extends the curve linearly.</param>
        /// <returns>Returns a copy of the spline curve extended with the specified parameterization and using a linear extension method determined by the specified boolean variable.</returns>
        public ISpline Extend(Interval desiredInterval, bool extendLinearly)
        {
            while (true)
            {
                IModelerCurve modelerCurve = this.modelerCurve.Extend(desiredInterval, extendLinearly);
                if (modelerCurve == null)
                    return null;

                var oldKnotList = GetBSplineData().KnotsArray;
                var newKnotList = modelerCurve.GetBSplineData().KnotsArray;

                var pointList = new List<Point3D>(GetPoints());

                int j;
                // Edit points whose knot value changed are moved onto the extended curve. Only
                // indices present in both knot lists are updated.
                for (j = 0; j < newKnotList.Length && j < oldKnotList.Length; ++j)
                {
                    if (!Accuracy.EqualDoubles(oldKnotList[j], newKnotList[j]))
                    {
                        pointList[j] = modelerCurve.Evaluate(newKnotList[j]).Point;
                    }
                }

                LittleDictionary<int, SplineTangencySide> newTangents = null;
                if (tangentSettings != null)
                {
                    newTangents = new LittleDictionary<int, SplineTangencySide>();
                    Interval oldRange = GetInterval();
                    int maxIndex = GetBSplineData().KnotsArray.Length - 1;
                    foreach (var pair in tangentSettings)
                    {
                        // A fixed tangent is dropped at an end that was moved by the extension,
                        // because it no longer sits on an end knot.
                        if (pair.Key == 0 && !Accuracy.EqualDoubles(desiredInterval.Start, oldRange.Start))
                            continue;
                        if (pair.Key == maxIndex && !Accuracy.EqualDoubles(desiredInterval.End, oldRange.End))
                            continue;
                        newTangents.Add(pair);
                    }
                }

                return new SplineCurve(modelerCurve, pointList, newTangents);
            }
        }

        /// <summary>
        /// Adds knot to curve. Knot is insereted before of the first point grabbed from user.
        /// </summary>
        /// <param name="newKnotParam">The new knot parameter.</param>
        /// <param name="multiplicity">The multiplicity.</param>
        /// <returns></returns>
        public ISpline AddKnot(double newKnotParam, int multiplicity)
        {
            while (true)
            {
                IModelerCurve modelerCurve = this.modelerCurve.AddKnot(newKnotParam, multiplicity);
                if (modelerCurve == null)
                    return null;
                double[] knots = modelerCurve.GetBSplineData().KnotsArray;

                // The new knot's index is found by value. It stays -1 if the modeler merged or
                // shifted it.
                int newKnotIndex = -1;
                for (int i = 0; i < knots.Length; ++i)
                {
                    if (Accuracy.EqualDoubles(knots[i], newKnotParam))
                    {
                        newKnotIndex = i;
                        break;
                    }
                }

                List<Point3D> newDataPoints = null;
                if (dataPoints != null)
                {
                    newDataPoints = new List<Point3D>(dataPoints);
                    int index = -1;
                    for (int i = 0; i < dataPoints.Count; ++i)
                    {
                        double position = modelerCurve.ProjectPoint(dataPoints[i]).Param;
                        // When no span contains the knot before the last point, the new point is
                        // appended at the end.
                        if (index == -1 && i == dataPoints.Count - 1)
                        {
                            index = i + 1;
                            break;
                        }
                        double nextPosition = modelerCurve.ProjectPoint(dataPoints[i + 1]).Param;
                        // The new point goes after the first edit point whose projected parameter
                        // is at or below the knot while the next one is at or above it.
                        if (Accuracy.CompareDoubles(newKnotParam, position) != -1 && Accuracy.CompareDoubles(nextPosition, newKnotParam) != -1)
                        {
                            index = i + 1;
                            break;
                        }
                    }

                    newDataPoints.Insert(index, modelerCurve.Evaluate(newKnotParam).Point);
                }

                // adjust indices of tangency-settings
                List<KeyValuePair<int, SplineTangencySide>> newTangents = null;
                if (tangentSettings != null)
                {
                    newTangents = new List<KeyValuePair<int, SplineTangencySide>>();
                    foreach (var setting in tangentSettings)
                    {
                        // Keys at or after the inserted knot shift up by one, since one knot was
                        // added before them.
                        if (setting.Key < newKnotIndex)
                            newTangents.Add(setting);
                        else if (setting.Key >= newKnotIndex)
                            newTangents.Add(new KeyValuePair<int, SplineTangencySide>(setting.Key + 1, setting.Value));
                    }
                }

                return new SplineCurve(modelerCurve, newDataPoints, newTangents);
            }
        }

        public ISpline Subset(Interval newRange)
        {
            while (true)
            {
                // The range is conditioned against the curve's parameterization first, for example
                // to handle periodic wrap-around.
                newRange = Interval.ConditionInterval(newRange, modelerCurve.Parameterization);
                IModelerCurve modifiedCurve = modelerCurve.Subset(newRange);
                if (modifiedCurve == null)
                    return null;

                List<KeyValuePair<int, SplineTangencySide>> newTangents = null;
                if (tangentSettings != null && tangentSettings.Count > 0)
                {
                    newTangents = new List<KeyValuePair<int, SplineTangencySide>>();
                    var oldKnots = GetBSplineData().KnotsArray;
                    var newKnots = modifiedCurve.GetBSplineData().KnotsArray;
                    foreach (var tangentSetting in tangentSettings)
                    {
                        double knotValue = oldKnots[tangentSetting.Key];
                        for (int i = 0; i < newKnots.Length; ++i)
                        {
                            // Tangency survives only for knots that are still present in the new
                            // knot list, matched by value.
                            int comparison = Accuracy.CompareDoubles(knotValue, newKnots[i]);
                            if (comparison == -1)
                                break; // knot not in new interval
                            else if (comparison == 0)
                            {
                                var tangency = tangentSetting.Value;
                                // At a new end, only the side facing into the curve is kept. If
                                // nothing remains, the entry is dropped.
                                if (Accuracy.EqualDoubles(knotValue, newRange.Start))
                                    tangency &= SplineTangencySide.Right;
                                else if (Accuracy.EqualDoubles(knotValue, newRange.End))
                                    tangency &= SplineTangencySide.Left;
                                if (tangency == SplineTangencySide.None)
                                    break;
                                newTangents.Add(new KeyValuePair<int, SplineTangencySide>(i, tangency));
                                break;
                            }
                        }
                    }
                }

                // The edit points are left null so they are recomputed for the subset.
                return new SplineCurve(modifiedCurve, null, newTangents);
            }
        }

        /// <summary>
        /// Returns a spline through the same points with the requested periodicity.
        /// </summary>
        /// <param name="periodic">True if the spline should be periodic, false otherwise.</param>
        public ISpline SetPeriodic(bool periodic)
        {
            while (true)
            {
                GetNurbsData(out NurbsData data, out IList<ControlPoint> _);
                // Already having the requested periodicity returns this same instance.
                if (data.IsPeriodic == periodic)
                    return this;

                var points = new List<Point3D>(GetPoints());
                // A periodic result needs a closed point list.
                if (periodic && points[0] != points[points.Count - 1])
                    points.Add(points[0]);
                var options = new SplineOptions();
                options.Periodic = periodic;
                return GetModifiedSpline(this, points, options)?.GetGeometry<ISpline>();
            }
        }

        /// <summary>
        /// Breaks the input spline curve into a collection of trimmed Bezier curves that fit the input spline curve.
        /// </summary>
        /// <returns>Returns the collection of Bezier curves data associated with this curve.</returns>
        public ICollection<ISpline> SplitToBezierCurves()
        {
            while (true)
            {
                IList<ISpline> newSplines = new List<ISpline>();

                BSplineData bspData = GetBSplineData();
                // Only non-rational splines are split. Any weights give an empty result.
                if (bspData is null || bspData.WeightsArray != null && bspData.WeightsArray.Length != 0)
                    return newSplines;

                // verify spline for algorithm is within certain parameters.
                int degree = bspData.Degree;
                // Every interior knot must have multiplicity equal to the degree, so that the
                // control points split into Bézier groups. Otherwise the result is empty.
                for (int p = 1; p < bspData.KnotMultiplicityArray.Length - 1; p++)
                {
                    if (bspData.KnotMultiplicityArray[p] != degree)
                        return newSplines;
                }
                int dimension = bspData.VertexDimension;
                // Neighbouring groups share an end vertex. Example: 7 vertices at degree 3 give 2
                // groups, vertices 0–3 and 3–6.
                int count = (bspData.VertexArray.Length / dimension - 1) / degree;
                for (int group = 0; group < count; group++)
                {
                    BSplineData newData = new BSplineData();

                    newData.Degree = degree;
                    newData.IsPeriodic = false;
                    newData.KnotMultiplicityArray = new int[2];
                    newData.KnotMultiplicityArray[0] = degree + 1;
                    newData.KnotMultiplicityArray[1] = degree + 1;
                    newData.KnotsArray = new double[2];
                    newData.KnotsArray[0] = 0;
                    newData.KnotsArray[1] = 1.0;
                    newData.VertexDimension = dimension;
                    newData.VertexArray = new double[newData.VertexDimension * (degree + 1)];
                    // Each group starts degree vertices after the previous one.
                    int startIndex = group * degree * dimension;
                    for (int p = 0; p < (degree + 1) * dimension; p++)
                    {
                        newData.VertexArray[p] = bspData.VertexArray[startIndex + p];
                    }
                    newData.WeightsArray = null;
                    newSplines.Add(SplineCurve.Create(newData));
                }

                return newSplines;
            }
        }
        #region ICurve Members

        ICurve ICurve.Clone()
        {
            return MakeCopy();
        }
        /// <summary>
        /// Finds the parameter for a specific point on the curve.
        /// </summary>
        /// <param name="point">The point to project.</param>
        /// <returns>Returns the <see cref="OblaLio.Geometry.ICurveEvaluation"/> containing the projected data.</returns>
        /// <remarks>
        /// The point should be on the curve: this is just a projection. The evaluation is best-effort,
        /// and it will always succeed forWire geometry. Technically, the definition of projection is to find the closest distance for a curve.
        /// However this does not work for arcs - it creates discontinuities so it's not possible with a trivial (TryNewton) algorithm to 
        /// find minima around the discontinuities.
        /// Therefore it is reasonable to make ProjectPoint a trivial wrapper around the Modeling Group call that returns a ICurveEvaluation object.
        /// At the time this implementation was written, that call is the ProjectPoint method.
        /// </remarks>
        public ICurveEvaluation ProjectPoint(Point3D point) => modelerCurve.ProjectPoint(point);

        /// <summary>
        /// Retrieves the ICurveEvaluation associated with the specified parameter on the curve.
        /// </summary>
        /// <param name="t">The 0 is the start point of the curve, 1 is the end point of the curve.</param>
        /// <returns>Returns the ICurveEvaluation associated with the specified parameter on the curve.</returns>
        public ICurveEvaluation Evaluate(double t) => modelerCurve.Evaluate(t);

        /// <summary>
        /// Finds the length of the curve.
        /// </summary>
        /// <param name="interval">The range of the curve for which the length should be returned.</param>
        /// <returns>Returns the length of the curve.</returns>
        public double GetLength(Interval interval) => modelerCurve.GetLength(interval);

        public bool TryGetLengthParam(double startParam, double length, out double endParam)
        {
            return modelerCurve.TryGetLengthParam(startParam, length, out endParam);
        }

        /// <summary>
        /// Calculates the bounding box of a specific interval of the curve.
        /// </summary>
        /// <param name="interval">The interval along the curve for which the bounding box should be calculated.</param>
        /// <returns>Returns the <see cref="OblaLio.Geometry.Box"/> containing the curve's range.</returns>
        public Box GetBoundingBox(Interval interval) => modelerCurve.GetBoundingBox(interval);

        /// <summary>
        /// Calculates the bounding box of a specific interval of the curve.
        /// </summary>
        /// <param name="interval">The range of the curve for which the bounding box should be calculated.</param>
        /// <param name="transform">The transformation matrix to be applied to the curve before the bounding box is calculated.</param>
        /// <returns>Returns the <see cref="OblaLio.Geometry.Box"/> containing the curve's range.</returns>
        public Box GetBoundingBox(Interval interval, Matrix transform) => modelerCurve.GetBoundingBox(interval, transform);

        /// <summary>
        /// Returns a polyline approximation of the curve with the given accuracy.
        /// </summary>
        /// <param name="interval">The range of the curve to approximate</param>
        /// <param name="accuracy">How accurate polyline should be.</param>
        /// <returns>Returns an ordered list of points on the polyline. Note that these points are not equally spaced, parametrically.</returns>
        public Point3D[] GetPolyline(Interval interval, PolylineAccuracy accuracy) => modelerCurve.GetPolyline(interval, accuracy);

        /// <summary>
        /// Returns ordered list of Point3D on a curve. Note: there is no guarantee that these points are equally spaced, parametrically.
        /// </summary>
        /// <param name="interval">The range of the curve to approximate</param>
        /// <param name="accuracy">The <see cref="OblaLio.Geometry.PolylineAccuracy"/> to be used to discretize the curve.</param>
        /// <returns>An ordered list of <see cref="OblaLio.Geometry.Point3D"/> enumerating the generated polyline. The parameter order of the polyline points matches the parameter order of the curve.</returns>
        public IEnumerable<Point3D> WalkPolyline(Interval interval, PolylineAccuracy accuracy)
        {
            // A read-only wrapper, so callers cannot change the returned array.
            return Array.AsReadOnly(modelerCurve.GetPolyline(interval, accuracy));
        }

        private IParameterization parameterization;

        public IParameterization Parameterization
        {
            get
            {
                // The parameterization is cached on first use and not refreshed if the curve
                // changes.
                if (parameterization is null)
                    parameterization = modelerCurve.Parameterization;
                return parameterization;
            }
        }

        /// <summary>
        /// Gets the parameter where the spline curve has the highest curvature.
        /// </summary>
        /// <param name="param">Returns the parameter of the maximum curvature of the spline curve.</param>
        /// <returns>Returns true if the performed action succeeds.</returns>
        public bool TryFindMaximumCurvature(out double param) => modelerCurve.TryFindMaximumCurvature(out param);

        //	---- returns a spline with the same geometry but reversed ----
        ICurve ICurve.Reverse
        {
            get
            {
                while (true)
                {
                    IModelerCurve newCurve = modelerCurve.Reverse as IModelerCurve;
                    if (newCurve != null)
                    {
                        Point3D[] points = null;
                        if (dataPoints != null)
                        {
                            points = new Point3D[dataPoints.Count];

                            int count = 0;
                            int reverseIndex = dataPoints.Count;

                            foreach (Point3D p in dataPoints)
                            {
                                // The edit points are written back to front to match the reversed
                                // curve.
                                points[reverseIndex - count - 1] = p;
                                ++count;
                            }
                        }

                        List<KeyValuePair<int, SplineTangencySide>> newTangents = null;
                        if (tangentSettings != null && tangentSettings.Count > 0)
                        {
                            BSplineData data = GetBSplineData();
                            if (data != null)
                            {
                                BSplineData newData = newCurve.GetBSplineData();
                                if (newData != null)
                                {
                                    newTangents = new List<KeyValuePair<int, SplineTangencySide>>();
                                    int newCount = newData.KnotsArray.Length;
                                    foreach (var tangentDef in tangentSettings)
                                    {
                                        int index = 0;
                                        // The start key 0 maps to the new last knot index, and
                                        // every other key maps to 0. This assumes keys are only
                                        // ever set at the two ends.
                                        if (tangentDef.Key == 0)
                                            index = newCount - 1;
                                        newTangents.Add(new KeyValuePair<int, SplineTangencySide>(index, tangentDef.Value));
                                    }
                                }
                            }
                        }
                        return new SplineCurve(newCurve, points, newTangents);
                    }
                    return null;
                }
            }
        }

        ICurve ICurve.CreateTransformedCopy(Matrix trans)
        {
            return MakeTransformedCopy(trans);
        }

        ICurve ICurve.Mirror(IPlane plane)
        {
            return MirrorSpline(plane);
        }

        ICurve ICurve.CreateScaledCopy(NonUniformScale scale)
        {
            return CreateScaledCopy(scale);
        }

        public bool TryIntersectLine(Interval interval, ILine line, double hitDistance, out Point3D hitPoint)
        {
            // Accuracy 0 asks for the finest polyline for hit testing.
            return CurveHelper.SelectPolyline(WalkPolyline(interval, new PolylineAccuracy(0)), line, hitDistance, out hitPoint);
        }

        public bool TryProjectTrimmedCurve(Interval interval, IPlane plane, out ITrimmedCurve curve)
        {
            curve = null;
            return false;
        }

        public bool TryFindMaximumCurvature(Interval interval, out double param)
        {
            return modelerCurve.TryFindMaximumCurvature(interval, out param);
        }

        #endregion ICurve Members

        #region IGeometry Members

        IGeometry IGeometry.Clone()
        {
            return MakeCopy();
        }

        /// <summary>
        /// Determines the degree of inequality of a spline curve with respect to another spline curve.
        /// </summary>
        /// <param name="bData">The spline curve to compare.</param>
        /// <param name="otherBData">The spline curve to compare against.</param>
        /// <returns>Returns the <see cref="OblaLio.Geometry.GeometryComparison"/> degree of similarity between spline curves.</returns>
        public static GeometryComparison CompareSplineCurveGeometry(BSplineData bData, BSplineData otherBData)
        {
            if (bData is null || otherBData is null)
                return GeometryComparison.Different;

            // This is a reference check, which short-circuits the comparison of the full data.
            if (bData == otherBData)
                return GeometryComparison.Same;

            var result = bData.CompareTo(otherBData);

            return result;
        }

        private GeometryComparison CompareTo(SplineCurve other)
        {
            if (this == other)
                return GeometryComparison.Same;

            if (other is null)
                return GeometryComparison.Different;

            return this.modelerCurve.CompareTo(other.modelerCurve);
        }

        public GeometryComparison CompareTo(IGeometry otherGeom)
        {
            if (otherGeom == this)
                return GeometryComparison.Same;

            return CompareTo(otherGeom as SplineCurve);
        }

        public GeometryComparison CompareGeometry(IHasGeometry otherHasGeom)
        {
            if (otherHasGeom == this)
                return GeometryComparison.Same;

            if (otherHasGeom is null)
                return GeometryComparison.Different;

            if (otherHasGeom is IGeometry otherGeom)
                return CompareTo(otherGeom);

            // Non-geometry holders are asked to compare themselves against this curve.
            return otherHasGeom.CompareGeometry(this); // backwards consistency
        }

        IGeometry IGeometry.CreateTransformedCopy(Matrix trans)
        {
            return MakeTransformedCopy(trans);
        }

        IGeometry IGeometry.Mirror(IPlane plane)
        {
            return MirrorSpline(plane);
        }
        #endregion

        #region ISpatial Members

        public bool ContainsPoint(Point3D point)
        {
            return modelerCurve.ContainsPoint(point);
        }

        Point3D ISpatial.ProjectPoint(Point3D point)
        {
            return modelerCurve.ProjectPoint(point).Point;
        }
        #endregion ISpatial Members
        #region ICloneable Members

        object ICloneable.Clone()
        {
            return MakeCopy();
        }

        #endregion

        #region Miscellaneous Members

        /// <summary>
        /// Returns a human-readable string of text that describes this instance of a OblaLio.Modeler.SplineCurve.
        /// </summary>
        /// <returns>Returns the string of text describing this <see cref="OblaLio.Modeler.SplineCurve"/>.</returns>
        /// <remarks>This method is useful for debugging. Output in release version may not match exactly with debug version.</remarks>
        public override string ToString()
        {
            if (modelerCurve is null)
                return "Spline, unknown modelerCurve";
            return string.Format("Spline, {0}", modelerCurve.ToString());
        }

        #endregion

        #region IGeometry

        IGeometry IHasGeometry.Geometry => this;
        TGeometry IHasGeometry.GetGeometry<TGeometry>() => this as TGeometry;

        /// <summary>
        /// Determines whether the specified other geometry is a type derived from a curve.
        /// </summary>
        /// <typeparam name="TGeometry">The type derived from <see cref="ICurve"/>.</typeparam>
        /// <returns>
        /// 	<c>true</c> if the specified other geometry is derived from type <see cref="ICurve"/>; otherwise, <c>false</c>.
        /// </returns>
        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return this is TGeometry;
        }
        #endregion

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes of all resources held by the geometry.
        /// </summary>
        public void Dispose()
        {
            if (modelerCurve != null)
                modelerCurve.Dispose();
            // The field is cleared so that later calls take the null-curve paths instead of using
            // a disposed curve.
            modelerCurve = null;
        }

        #endregion
    }
}
