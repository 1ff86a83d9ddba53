/*
 * Samples a face on a regular grid of parameter proportions, marks which samples lie inside it,
 * and evaluates surface derivatives and principal curvatures at points near a face.
 * GetEvaluatedPoints first decides for each parameter direction whether the face closes on itself,
 * which drops the repeated last row or column. For a planar face it then bounds the face in UV by
 * projecting vertices and extreme points. It samples the grid row by row in U, and reverses the
 * row order when the sampled U and V steps disagree with the face normal.
 * TryGetPartialDerivativesAndCurvatures projects each position onto the surface, evaluates it
 * there, and rescales the results when it had to build its own modeler surface.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;


namespace OblaLio.Modeler
{
    public static class FaceHelperUtilities
    {
        #region evaluated points

        /// <summary>
        /// Fills exactly one of pointsAll (every kept sample paired with its inside flag) or
        /// pointsInside (inside samples only), chosen by isWithOutsidePoints, and leaves the other
        /// null. It returns how many samples were inside. Rows are indexed by U and entries within
        /// a row by V. The grid curve lists are read only for a direction whose parameterization is
        /// periodic.
        /// </summary>
        internal static int GetEvaluatedPoints(IFace face, int uStepsQuant, int vStepsQuant, bool isWithOutsidePoints,
            IList<Pair<double, ITrimmedCurve>> uKnotsAndGrids, IList<Pair<double, ITrimmedCurve>> vKnotsAndGrids,
            out bool isUclosed, out bool isVclosed, out IList<IList<Point3D>> pointsInside, out IList<IList<Pair<Point3D, bool>>> pointsAll)
        {
            pointsInside = null;
            pointsAll = null;
            isUclosed = false;
            isVclosed = false;
            // Zero steps in either direction give an empty list of the requested kind, both closed
            // flags false and a count of 0; this return also keeps the later divisions by the step
            // counts away from zero.
            if (uStepsQuant == 0 || vStepsQuant == 0)
            {
                if (isWithOutsidePoints)
                {
                    pointsAll = EmptyList<IList<Pair<Point3D, bool>>>.Default;
                }
                else
                {
                    pointsInside = EmptyList<IList<Point3D>>.Default;
                }
                return 0;
            }
            // A grid of n steps has n + 1 sample positions per direction, covering proportions 0
            // through 1; for example 4 steps give 0, 0.25, 0.5, 0.75 and 1.
            var uQuantWithStart = uStepsQuant + 1;
            var vQuantWithStart = vStepsQuant + 1;

            foreach (UorV uOrV in Enum.GetValues(typeof(UorV)))
            {
                bool isPeriodic;
                // Initialised to the U list so the variable is assigned even in the default case,
                // which is never used because its direction is not periodic.
                IList<Pair<double, ITrimmedCurve>> knotsAndGrids = uKnotsAndGrids;
                switch (uOrV)
                {
                    case UorV.U:
                        isPeriodic = face.ParameterizationU.IsPeriodic;
                        knotsAndGrids = uKnotsAndGrids;
                        break;
                    case UorV.V:
                        isPeriodic = face.ParameterizationV.IsPeriodic;
                        knotsAndGrids = vKnotsAndGrids;
                        break;
                    default:
                        isPeriodic = false;
                        break;
                }

                // A periodic direction counts as closed when any of its grid curves ends exactly
                // where it starts. The quantity then drops to the step count, so the sample at
                // proportion 1, which would repeat the one at 0, is not taken; with 4 steps the
                // proportions become 0, 0.25, 0.5 and 0.75.
                if (isPeriodic)
                {
                    var isWithoutDegenerates = true;
                    for (int i = 0; i < knotsAndGrids.Count; i++)
                    {
                        var uKnotAndGrid = knotsAndGrids[i];
                        var endPoint = uKnotAndGrid.Second.EndPoint;
                        if (endPoint.Equals(knotsAndGrids[i].Second.StartPoint))
                        {
                            isWithoutDegenerates = false;
                            break;
                        }
                    }
                    if (!isWithoutDegenerates)
                    {
                        switch (uOrV)
                        {
                            case UorV.U:
                                uQuantWithStart = uStepsQuant;
                                isUclosed = true;
                                break;
                            case UorV.V:
                                vQuantWithStart = vStepsQuant;
                                isVclosed = true;
                                break;
                        }
                    }
                }
            }

            if (isWithOutsidePoints)
            {
                pointsAll = new List<IList<Pair<Point3D, bool>>>();
            }
            else
            {
                pointsInside = new List<IList<Point3D>>();
            }

            var insideCount = 0;
            var faceNormal = FaceGeometry.Normal(face);


            // start and end keep the points at which the U and V step vectors were found, and
            // their midpoint is where the normal is taken; isNonZeroByU serves as the found flag
            // for both searches.
            var start = Point3D.UnDefined;
            var end = Point3D.UnDefined;
            var isReversedPointsOrder = false;
            var isNonZeroByU = false;

            // The bounds start at the opposite infinities and are tightened by the projections
            // below, so maxU ends as the smallest projected U and minU as the largest, and
            // likewise for V. For a non-planar face they stay infinite, which switches off the
            // skip filter in the sampling loop.
            var maxU = double.PositiveInfinity;
            var minU = double.NegativeInfinity;
            var maxV = double.PositiveInfinity;
            var minV = double.NegativeInfinity;

            //two cases: face is plane and edges maybe located inside plane by straight lines
            //or edges maybe lie in the single plane of the face, but its BoxUV much greater as actual face
            //below we calculete BoxUV of such face
            if (face.GetSurface<IPlane>() != null)
            {
                // points gathers vertex positions and extreme points, with exact duplicates kept
                // out. directions accumulates across all edges, so each edge revisits the
                // directions found earlier, and the Contains checks keep their repeated extreme
                // points out.
                var points = new List<Point3D>();
                var directions = new List<Direction>();
                foreach (var edge in face.Edges)
                {
                    if (!points.Contains(edge.StartVertexPoint))
                    {
                        points.Add(edge.StartVertexPoint);
                    }

                    if (!points.Contains(edge.EndVertexPoint))
                    {
                        points.Add(edge.EndVertexPoint);
                    }

                    // An edge whose ends are more than ten length accuracies apart contributes its
                    // chord direction.
                    if (!edge.StartVertexPoint.IsInVicinity(edge.EndVertexPoint, 10 * Accuracy.LengthAccuracy))
                    {
                        var direction = new Direction(edge.StartVertexPoint, edge.EndVertexPoint);
                        directions.Add(direction);
                        //two edges are there for pac-man face
                        if (face.Edges.Count == 2)
                        {
                            // With exactly two edges, the line between the first and last edges'
                            // midpoints adds a direction across the face.
                            direction = new Direction(CollectionHelper.GetFirstMember(face.Edges).MidPoint, CollectionHelper.GetLastMember(face.Edges).MidPoint);
                            directions.Add(direction);
                        }
                    }
                    else
                    {
                        // For an edge that closes on itself or nearly so, the chord may vanish.
                        // Directions then come from the chord when the ends differ at all, from
                        // the start to the midpoint when the midpoint is farther away than the
                        // end, and from the 25% point to the 75% point when those two differ.
                        Direction d;
                        if (!edge.StartVertexPoint.Equals(edge.EndVertexPoint))
                        {
                            d = new Direction(edge.StartVertexPoint, edge.EndVertexPoint);
                            directions.Add(d);
                        }

                        if ((edge.StartVertexPoint - edge.MidPoint).MagnitudeSquared > (edge.StartVertexPoint - edge.EndVertexPoint).MagnitudeSquared)
                        {
                            d = new Direction(edge.StartVertexPoint, edge.MidPoint);
                            directions.Add(d);
                        }

                        double startT = 0.25, endT = 0.75;
                        d = new Direction(edge.EvalProportion(startT).Point, edge.EvalProportion(endT).Point);
                        if (!d.IsZero)
                        {
                            directions.Add(d);
                        }
                    }

                    // Each direction that is not parallel or opposite to an earlier one is probed
                    // both ways for the face's extreme point. An arbitrary perpendicular and their
                    // cross product complete the frame passed to TryGetExtremePoint.
                    for (int i = 0; i < directions.Count; i++)
                    {
                        Direction direction;
                        direction = directions[i];

                        bool isCoincided = false;
                        for (int j = 0; !isCoincided && j < i; j++)
                        {
                            var directionJ = directions[j];
                            if (direction.IsParallelTo(directionJ) || direction.IsOppositeTo(directionJ))
                            {
                                isCoincided = true;
                            }
                        }

                        if (isCoincided)
                        {
                            continue;
                        }

                        var perpendDirection = direction.ArbitraryPerpendicular;
                        Point3D point;
                        if (face.TryGetExtremePoint(direction, perpendDirection, Geometry.Direction.Cross(direction, perpendDirection), out point))
                        {
                            if (!points.Contains(point))
                            {
                                points.Add(point);
                            }
                        }
                        direction = -direction;
                        if (face.TryGetExtremePoint(direction, perpendDirection, Geometry.Direction.Cross(direction, perpendDirection), out point))
                        {
                            if (!points.Contains(point))
                            {
                                points.Add(point);
                            }
                        }
                    }
                }

                // Projecting every collected point to the surface gives the UV extent of the
                // actual face, which can be much smaller than its BoxUV.
                for (int i = 0; i < points.Count; i++)
                {
                    var pointInUV = face.ProjectPointToSurface(points[i]).Param;
                    if (pointInUV.U < maxU)
                    {
                        maxU = pointInUV.U;
                    }
                    if (pointInUV.U > minU)
                    {
                        minU = pointInUV.U;
                    }
                    if (pointInUV.V < maxV)
                    {
                        maxV = pointInUV.V;
                    }
                    if (pointInUV.V > minV)
                    {
                        minV = pointInUV.V;
                    }
                }
            }


            // BoxUV start and span turn proportions into UV values for the skip filter only;
            // EvalProportion is given the proportions themselves.
            var startU = face.BoxUV.IntervalU.Start;
            var startV = face.BoxUV.IntervalV.Start;
            var spanU = face.BoxUV.IntervalU.Span;
            var spanV = face.BoxUV.IntervalV.Span;
            if (isWithOutsidePoints)
            {
                for (var u = 0; u < uQuantWithStart; u++)
                {
                    var curPointsByU = new List<Pair<Point3D, bool>>();

                    var uProp = 1.0 / uStepsQuant * u;
                    for (var v = 0; v < vQuantWithStart; v++)
                    {
                        var vProp = 1.0 / vStepsQuant * v;

                        if (!double.IsInfinity(maxU) && !double.IsInfinity(minU) && !double.IsInfinity(maxV) && !double.IsInfinity(minV))
                        {
                            var curPointUV = new ParamUV(startU + uProp * spanU, startV + vProp * spanV);
                            // A sample is skipped when its UV lies outside the projected extent,
                            // widened by a margin of the bound's magnitude times one step span.
                            // Because of this, rows can hold fewer pairs than the grid has
                            // positions.
                            if (curPointUV.U + Math.Abs(maxU) * spanU / uStepsQuant < maxU ||
                                curPointUV.U - Math.Abs(minU) * spanU / uStepsQuant > minU ||
                                curPointUV.V + Math.Abs(maxV) * spanV / vStepsQuant < maxV ||
                                curPointUV.V - Math.Abs(minV) * spanV / vStepsQuant > minV)
                            {
                                continue;
                            }
                        }

                        var curPointPoint = face.EvalProportion(uProp, vProp).Point;
                        var isInside = face.ContainsPoint(curPointPoint);
                        if (isInside)
                        {
                            insideCount++;
                        }
                        var curPair = new Pair<Point3D, bool>(curPointPoint, isInside);
                        curPointsByU.Add(curPair);
                    }

                    // A row whose samples were all skipped is not added, so pointsAll can have
                    // fewer rows than uQuantWithStart, and its rows can differ in length.
                    if (curPointsByU.Count != 0)
                    {
                        pointsAll.Add(curPointsByU);
                    }
                }

                var directionU = Vector.Zero;
                var directionV = Vector.Zero;

                // Searches adjacent rows for the first same-index pair farther apart than length
                // accuracy, which gives a step vector in U. The loop stops at that pair, so start
                // stays at its first point.
                for (var i = 0; !isNonZeroByU && i < pointsAll.Count - 1; i++)
                {
                    for (var j = 0; !isNonZeroByU && j < pointsAll[i].Count && j < pointsAll[i + 1].Count; j++)
                    {
                        start = pointsAll[i][j].First;
                        // This indexes row i+1 at the same j, so j stays within both rows because
                        // the skip filter above can make them shorter.
                        directionU = new Vector(start, pointsAll[i + 1][j].First);
                        if (directionU.MagnitudeSquared > Accuracy.LengthAccuracySquared)
                        {
                            isNonZeroByU = true;
                        }
                    }
                }

                // Only when a U step exists is a V step searched for, this time between neighbours
                // within a row; the flag is cleared first so it can report the second search.
                if (isNonZeroByU)
                {
                    isNonZeroByU = false;
                    for (var i = 0; !isNonZeroByU && i < pointsAll.Count; i++)
                    {
                        for (var j = 0; !isNonZeroByU && j < pointsAll[i].Count - 1; j++)
                        {
                            end = pointsAll[i][j].First;
                            directionV = new Vector(end, pointsAll[i][j + 1].First);
                            if (directionV.MagnitudeSquared > Accuracy.LengthAccuracySquared)
                            {
                                isNonZeroByU = true;
                            }
                        }
                    }

                    if (isNonZeroByU)
                    {
                        // The normal is taken midway between the two points where the steps were
                        // found. The rows are flagged for reversal when the U × V cross product
                        // points against it on a face that is not reversed, or along it on a
                        // reversed one. If either step cannot be found, the order stays as
                        // sampled.
                        faceNormal = FaceGeometry.Normal(face, new Point3D(0.5 * (start.X + end.X), 0.5 * (start.Y + end.Y), 0.5 * (start.Z + end.Z)));
                        var normalProduction = Vector.Cross(directionU, directionV);
                        if ((Vector.Dot(normalProduction, faceNormal) < 0 && !face.IsReversed) || (Vector.Dot(normalProduction, faceNormal) > 0 && face.IsReversed))
                        {
                            isReversedPointsOrder = true;
                        }
                    }
                }

                if (isReversedPointsOrder)
                {
                    // Moving each row from index 1 onward to the front reverses the list: rows A,
                    // B, C become B, A, C and then C, B, A. Points within each row keep their V
                    // order.
                    for (int u = 1; u < pointsAll.Count; u++)
                    {
                        var curPointsByU = pointsAll[u];
                        pointsAll.RemoveAt(u);
                        pointsAll.Insert(0, curPointsByU);
                    }
                }
            }
            else
            {
                // Here only inside samples are kept and no UV filter applies. Each row is added
                // even when it is empty, so pointsInside always has uQuantWithStart rows, which
                // the loops below rely on when they index by u up to that bound.
                for (var u = 0; u < uQuantWithStart; u++)
                {
                    var curPointsByU = new List<Point3D>();
                    var uProp = 1.0 / uStepsQuant * u;
                    for (var v = 0; v < vQuantWithStart; v++)
                    {
                        var vProp = 1.0 / vStepsQuant * v;

                        var curPointPoint = face.EvalProportion(uProp, vProp).Point;
                        if (face.ContainsPoint(curPointPoint))
                        {
                            insideCount++;
                            curPointsByU.Add(curPointPoint);
                        }
                    }
                    pointsInside.Add(curPointsByU);
                }

                var directionU = Vector.Zero;
                var directionV = Vector.Zero;

                // Same U-step search as in the outside-points branch, but it walks row indices by
                // uQuantWithStart, which matches pointsInside.Count.
                for (var u = 0; !isNonZeroByU && u < uQuantWithStart - 1; u++)
                {
                    for (var v = 0; !isNonZeroByU && v < pointsInside[u].Count && v < pointsInside[u + 1].Count; v++)
                    {
                        // Indexing stays within both rows, since a row keeps only the samples that
                        // lay inside the face.
                        start = pointsInside[u][v];
                        directionU = new Vector(start, pointsInside[u + 1][v]);
                        if (directionU.MagnitudeSquared > Accuracy.LengthAccuracySquared)
                        {
                            isNonZeroByU = true;
                        }
                    }
                }

                if (isNonZeroByU)
                {
                    isNonZeroByU = false;
                    for (var u = 0; !isNonZeroByU && u < uQuantWithStart; u++)
                    {
                        for (var v = 0; !isNonZeroByU && v < pointsInside[u].Count - 1; v++)
                        {
                            end = pointsInside[u][v];
                            directionV = new Vector(end, pointsInside[u][v + 1]);
                            if (directionV.MagnitudeSquared > Accuracy.LengthAccuracySquared)
                            {
                                isNonZeroByU = true;
                            }
                        }
                    }
                    if (isNonZeroByU)
                    {
                        faceNormal = FaceGeometry.Normal(face, new Point3D(0.5 * (start.X + end.X), 0.5 * (start.Y + end.Y), 0.5 * (start.Z + end.Z)));
                        // As in the outside-points branch, IsReversed is taken into account.
                        if ((Vector.Dot(Vector.Cross(directionU, directionV), faceNormal) < 0 && !face.IsReversed) || (Vector.Dot(Vector.Cross(directionU, directionV), faceNormal) > 0 && face.IsReversed))
                        {
                            isReversedPointsOrder = true;
                        }
                    }
                }

                if (isReversedPointsOrder)
                {
                    // Same front-insertion reversal, bounded by uQuantWithStart because that
                    // equals the row count in this branch.
                    for (var u = 1; u < uQuantWithStart; u++)
                    {
                        var curPointsByU = pointsInside[u];
                        pointsInside.RemoveAt(u);
                        pointsInside.Insert(0, curPointsByU);
                    }
                }
            }

            // In the outside-points branch, skipped samples are never tested, so they do not add
            // to the count.
            return insideCount;
        }

        /// <summary>
        /// For each approximate position, in order, it adds the U and V first derivatives and the
        /// minimum and maximum curvature pairs (value and direction), each only if requested. It
        /// returns true only when every position evaluates and each requested list ends non-empty.
        /// </summary>
        public static bool TryGetPartialDerivativesAndCurvatures(IFace face, IEnumerable<Point3D> approxPositions, bool isWithDerivs,
                                                                    out IList<Pair<Vector, Vector>> uvDerivs, bool isWithCurvatures,
                                                                    out IList<Pair<double, Direction>> minCurvatures, out IList<Pair<double, Direction>> maxCurvatures)
        {
            // A null sequence or a request for neither quantity returns false, with all three
            // outputs set to empty lists.
            if (approxPositions == null || (!isWithDerivs && !isWithCurvatures))
            {
                uvDerivs = EmptyList<Pair<Vector, Vector>>.Default;
                minCurvatures = EmptyList<Pair<double, Direction>>.Default;
                maxCurvatures = EmptyList<Pair<double, Direction>>.Default;
                return false;
            }

            Vector deriv1 = Vector.Zero;
            Vector deriv2 = Vector.Zero;
            Pair<double, Direction> minCurvature = new Pair<double, Direction>(0, Direction.Zero);
            Pair<double, Direction> maxCurvature = new Pair<double, Direction>(0, Direction.Zero);

            // The lists are created before any failure can return, so a false result from here on
            // leaves them holding the results for the positions already processed.
            uvDerivs = new List<Pair<Vector, Vector>>();
            minCurvatures = new List<Pair<double, Direction>>();
            maxCurvatures = new List<Pair<double, Direction>>();

            var surface = face.Surface;
            var modelerSurface = surface as IModelerSurface;

            var uvBox = face.BoxUV;

            // Stays true when the face's surface is already a modeler surface or a plane,
            // cylinder, sphere, cone or torus; otherwise a modeler surface is built over the
            // face's bounding box, and failing that returns false.
            var isSurfaceNormal = true;

            if (modelerSurface == null && face.GetSurface<IPlane>() == null && face.GetSurface<ICylinder>() == null && face.GetSurface<ISphere>() == null &&
                                            face.GetSurface<ICone>() == null && face.GetSurface<ITorus>() == null)
            {
                isSurfaceNormal = false;
                var model = DefaultModeler.Modeler.CreateModel();
                var box = face.GetBoundingBox(Matrix.Identity);
                if (!model.MakeModelerSurface(surface, box, out modelerSurface))
                {
                    return false;
                }
            }

            var index = -1;
            foreach (var approxPoint in approxPositions)
            {
                index++;

                // Projection and evaluation use the face's own surface; the built modeler surface
                // only supplies the parameter ranges for the rescaling below. A failed projection
                // or evaluation ends the method with false.
                var surfPoint3D = surface.ProjectPoint(approxPoint);
                if (surfPoint3D == null)
                {
                    return false;
                }

                var mathEvaluation = surface.EvaluateMath(surfPoint3D.Param);
                if (mathEvaluation == null)
                {
                    return false;
                }

                deriv1 = mathEvaluation.UDerivative;
                deriv2 = mathEvaluation.VDerivative;

                minCurvature = new Pair<double, Direction>(mathEvaluation.MinimumCurvature, mathEvaluation.MinimumCurvatureDirection);
                maxCurvature = new Pair<double, Direction>(mathEvaluation.MaximumCurvature, mathEvaluation.MaximumCurvatureDirection);

                // NaN results count as failure only for the quantities that were requested, so a
                // NaN curvature does not stop a derivatives-only call.
                var isEvaluationFail = (isWithDerivs && (Vector.IsNaN(deriv1) || Vector.IsNaN(deriv2))) || (isWithCurvatures && (double.IsNaN(minCurvature.First) || double.IsNaN(maxCurvature.First)));
                if (isEvaluationFail)
                {
                    return false;
                }

                if (!isSurfaceNormal)
                {
                    // Each factor is the modeler surface's parameter range span over the face's UV
                    // box span. For example, a range span of 1 against a box span of 2 gives 0.5:
                    // the derivative is halved and the curvature value is multiplied by 0.25. The
                    // minimum curvature uses the U factor and the maximum curvature the V factor.
                    var factorU = modelerSurface.ParameterizationU.Range.Span / uvBox.IntervalU.Span;
                    var factorV = modelerSurface.ParameterizationV.Range.Span / uvBox.IntervalV.Span;

                    deriv1 *= factorU;
                    deriv2 *= factorV;

                    minCurvature.First *= factorU * factorU;
                    maxCurvature.First *= factorV * factorV;
                }

                if (isWithDerivs)
                {
                    uvDerivs.Add(new Pair<Vector, Vector>(deriv1, deriv2));
                }

                if (isWithCurvatures)
                {
                    minCurvatures.Add(minCurvature);
                    maxCurvatures.Add(maxCurvature);
                }
            }

            if (isWithDerivs && isWithCurvatures)
            {
                // The lists can still be empty here only when approxPositions yielded no elements.
                if (uvDerivs.Count == 0 || minCurvatures.Count == 0 || maxCurvatures.Count == 0)
                {
                    return false;
                }
            }
            else if (isWithDerivs)
            {
                if (uvDerivs.Count == 0)
                {
                    return false;
                }
            }
            else if (isWithCurvatures)
            {
                if (minCurvatures.Count == 0 || maxCurvatures.Count == 0)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
