/*
 * Locates a sketch vertex during a drag from the curves that meet there, each stored with the
 * vertex's parameter on that curve. TryGetValue evaluates each curve's latest value at its
 * parameter. When several curves remain, it intersects them pairwise and picks the common point
 * closest to all of them. The single-point methods need exactly one usable curve, and
 * TryGetInPlanePoint builds on TryGetSingleParamPoint to move that point into a plane.
 */
using OblaLio.Geometry;
using OblaLio.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using OblaLio.Sketch.DraggingOperations;

namespace OblaLio.Sketch.DraggingOperations
{
    struct VertexLocation : IDraggedCurveEvaluator<Point3D>
    {
        /// <summary>
        /// Both constructors copy the given dictionary, so later changes to the caller's map don't
        /// reach this one.
        /// </summary>
        readonly IDictionary<ISketchCurve, double> curves;
        /// <summary>
        /// When set, TryGetSingleParamPoint fails, and so do both TryGetInPlanePoint overloads
        /// through it.
        /// </summary>
        readonly bool isFixed;
        /// <summary>
        /// The entries of other are merged over curves, and its isFixed is taken, only when other
        /// is also a VertexLocation. For example, {A:0.2} with other {A:0.5, B:1.0} gives {A:0.5,
        /// B:1.0}.
        /// </summary>
        public VertexLocation(IDictionary<ISketchCurve, double> curves, IDraggedCurveEvaluator<Point3D> other) {
            this.curves = new Dictionary<ISketchCurve, double>(curves);
            isFixed = false;
            if (other is VertexLocation) {
                foreach (var pair in ((VertexLocation)other).curves)
                    this.curves[pair.Key] = pair.Value;
                isFixed = ((VertexLocation)other).isFixed;
            }
        }
        public VertexLocation(IDictionary<ISketchCurve, double> curves, bool isFixed) {
            this.curves = new Dictionary<ISketchCurve, double>(curves);
            this.isFixed = isFixed;
        }

        public ISketchCurve[] DependsOnCurves {
            // TryGetValue and the single-point methods fail if latestCurveValues lacks any of
            // these curves.
            get { return CollectionHelper.ToArray(curves.Keys); }
        }

        /// <summary>
        /// For each curve with a non-null latest value, finds the best evaluation of the vertex on
        /// the stored TrimmedCurve. It keeps that evaluation, cloned onto the latest curve, only if
        /// it is not a ParamPoint and is valid for that curve. It succeeds only when exactly one is
        /// kept.
        /// </summary>
        public bool TryGetSingleConstantPoint(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out ITrimmedCurveEvaluation point) {
            var list = new List<ITrimmedCurveEvaluation>();
            foreach (var pair in curves) {
                ITrimmedCurve evaluatedLatestCurve;
                // A missing curve fails the call, while a null latest value only skips that curve.
                if (!latestCurveValues.TryGetValue(pair.Key, out evaluatedLatestCurve))
                    return TryGetHelper.Failed(out point);
                if (ReferenceEquals(evaluatedLatestCurve, null))
                    continue;

                var img = pair.Key.TrimmedCurve;
                var geom = img.Evaluate(pair.Value).Point;
                var eval = TrimmedCurveEvaluationHelper.GetBestEvaluation(img, geom);
                if (eval != null && !(eval is ParamPoint) && eval.IsValidFor(evaluatedLatestCurve))
                    list.Add(eval.Clone(evaluatedLatestCurve));
            }
            if (list.Count == 1) {
                point = list[0];
                return true;
            }

            return TryGetHelper.Failed(out point);
        }


        /// <summary>
        /// Makes a ParamPoint at the stored parameter on a TrimmedCurve built from the one non-null
        /// latest curve. It fails when isFixed is set, when a curve is missing, or when zero or
        /// several curves remain.
        /// </summary>
        public bool TryGetSingleParamPoint(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out ParamPoint point) {
            if (isFixed) return TryGetHelper.Failed(out point);

            var list = new List<ParamPoint>();
            foreach (var pair in curves) {
                ITrimmedCurve evaluatedLatestCurve;
                if (!latestCurveValues.TryGetValue(pair.Key, out evaluatedLatestCurve))
                    return TryGetHelper.Failed(out point);
                if (!ReferenceEquals(evaluatedLatestCurve, null))
                    list.Add(new ParamPoint(TrimmedCurve.Create(evaluatedLatestCurve.Curve), pair.Value));
            }

            if (list.Count == 1) {
                point = list[0];
                return true;
            }

            return TryGetHelper.Failed(out point);
        }

        /// <summary>
        /// Looks for a plane in originalCurve alone, then in originalCurve together with this
        /// vertex's stored curves, and fails if neither set is planar.
        /// </summary>
        public bool TryGetInPlanePoint(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, 
                                       ITrimmedCurve originalCurve, out Point3D planePoint, out bool alreadyInPlane)
        {
            var everything = new List<ITrimmedCurve>();
            everything.Add(originalCurve);

            foreach (var pair in curves)
            {
                var prop = false;
                if (latestCurveValues.ContainsKey(pair.Key) && !ReferenceEquals(latestCurveValues[pair.Key], null))
                {
                    var prev = pair.Key.TrimmedCurve.Curve as ILine;
                    var curr = latestCurveValues[pair.Key].Curve as ILine;
                    // A curve is left out of that set when its stored and latest forms are
                    // coincident lines with different directions.
                    prop = prev != null && curr != null
                        && prev.CoincidentForms(curr) && prev.Direction != curr.Direction;
                }

                if (!prop)
                    everything.Add(pair.Key.TrimmedCurve);
            }

            IPlane plane;
            if (TrimmedCurve.IsPlanarSet(CollectionHelper.Create(originalCurve), out plane)
             || TrimmedCurve.IsPlanarSet(everything, out plane))
                return TryGetInPlanePoint(latestCurveValues, plane, out planePoint, out alreadyInPlane);

            return TryGetHelper.Failed(out planePoint, out alreadyInPlane);
        }

        /// <summary>
        /// alreadyInPlane is true only when the plane contains both the point's curve and the
        /// point. Otherwise, a point off the plane moves to its nearest intersection of the plane
        /// with the curve, or to its projection onto the plane when there is no intersection.
        /// </summary>
        public bool TryGetInPlanePoint(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, 
                                       IPlane plane, out Point3D planePoint, out bool alreadyInPlane)
        {
            ParamPoint point;
            if (!TryGetSingleParamPoint(latestCurveValues, out point))
                return TryGetHelper.Failed(out planePoint, out alreadyInPlane);

            if (plane.ContainsCurve(point.TrimmedCurveOwner) && plane.ContainsPoint(point.Point))
            {
                planePoint = point.Point;
                alreadyInPlane = true;
                return true;
            }

            alreadyInPlane = false;
            planePoint = point.Point;
            if (!plane.ContainsPoint(planePoint))
            {
                var closestPt = Point3D.Origin;
                double closestDd = Double.PositiveInfinity;
                foreach (var pts in OblaLio.Modeler.DefaultModeler.Modeler.Intersect(plane, point.TrimmedCurveOwner))
                {
                    var length = (pts.Point - planePoint).Magnitude;
                    if (Accuracy.CompareLength(length, closestDd) == -1)
                    {
                        closestPt = pts.Point;
                        closestDd = length;
                    }
                }

                // closestDd still being infinite means no intersection was found.
                planePoint = (closestDd != Double.PositiveInfinity) ? closestPt : plane.ProjectPoint(planePoint).Point;
            }

            return true;
        }

        public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out Point3D result) {
            var list = new List<ParamPoint>();
            foreach (var pair in curves) {
                ITrimmedCurve evaluatedLatestCurve;
                if (!latestCurveValues.TryGetValue(pair.Key, out evaluatedLatestCurve))
                    return TryGetHelper.Failed(out result);
                if (!ReferenceEquals(evaluatedLatestCurve, null))
                    list.Add(new ParamPoint(TrimmedCurve.Create(evaluatedLatestCurve.Curve), pair.Value));
            }

            // A single usable curve gives its point directly, with no intersection needed.
            if (list.Count == 0) return TryGetHelper.Failed(out result);

            if (list.Count == 1) {
                result = list[0].Point;
                return true;
            }

            List<Point3D> possibleResults = new List<Point3D>();

            // The first pair seeds the candidates, and each later pair drops any candidate it does
            // not also produce, so the survivors lie on every pair's intersection. For example, if
            // A and B meet at P and Q but A and C meet only at P, then Q is dropped.
            foreach (IList<ParamPoint> pair in list.Subsets(2)) {
                ICollection<ICurveCurveIntPoint> intersections = OblaLio.Modeler.DefaultModeler.Modeler.IntersectCurves(pair[0].TrimmedCurveOwner, pair[1].TrimmedCurveOwner);

                // Return false if curves do not intersect.
                if (intersections.Count == 0)
                    return TryGetHelper.Failed(out result);

                // Possible create, and add all possible intersections.
                if (possibleResults.Count == 0) {
                    foreach (ICurveCurveIntPoint curveCurveIntPoint in intersections)
                        possibleResults.Add(curveCurveIntPoint.First.Point);
                    continue;
                }

                // Otherwise, so we didn't need to add the possible results, remove all intersections that don't match up.
                for (int i = 0; i < possibleResults.Count;) {
                    // i advances only when the candidate stays, because RemoveAt shifts the next
                    // candidate into slot i.
                    bool matchesFound = false;
                    foreach (ICurveCurveIntPoint curveCurveIntPoint in intersections) {
                        if (curveCurveIntPoint.First.Point == possibleResults[i]) {
                            matchesFound = true;
                            break;
                        }
                    }
                    if (!matchesFound)
                        possibleResults.RemoveAt(i);
                    else
                        i++; // Only increment i here to avoid possible loop over the first few indexes.
                }

                // Fail if there's no intersections left.
                if (possibleResults.Count == 0)
                    return TryGetHelper.Failed(out result);
            }

            // Fail if there are no possible results.
            if (possibleResults.Count == 0)
                return TryGetHelper.Failed(out result);

            // Return if there is only possible result.
            if (possibleResults.Count == 1) {
                result = possibleResults[0];
                return true;
            }

            // Otherwise, return the point with the closest vertices to all curves.
            Point3D closestPoint = possibleResults[0];
            // Each candidate is scored by its summed distance to every curve's evaluated point,
            // and lengthSq holds plain distances, not squares. For example, P at distances 1 and 2
            // scores 3 and Q at 0.5 and 0.5 scores 1, so Q wins.
            double closestLength = Double.PositiveInfinity;

            foreach (Point3D possiblePoint in possibleResults) {
                double lengthSq = 0;
                foreach (ParamPoint paramPoint in list) {
                    lengthSq += (paramPoint.Point - possiblePoint).Magnitude;
                }
                if (Accuracy.LengthIsNegative(lengthSq - closestLength)) {
                    closestPoint = possiblePoint;
                    closestLength = lengthSq;
                }
            }

            result = closestPoint;
            return true;
        }
        /// <summary>
        /// Two locations are equal when they hold the same curves and each pair of parameters is
        /// equal after clamping under that curve's parameterization. isFixed is not compared.
        /// </summary>
        public override bool Equals(object obj) {
            if (!(obj is VertexLocation)) return false;
            var it = (VertexLocation)obj;
            if (it.curves.Count != curves.Count) return false;
            foreach (var pair in curves) {
                double val;
                if (!it.curves.TryGetValue(pair.Key, out val) || !pair.Key.TrimmedCurve.Parameterization.ClampedEqualParameters(pair.Value, val))
                    return false;
            }
            return true;
        }
        public override int GetHashCode() {
            // This always throws, so a VertexLocation cannot be used as a Dictionary key or a
            // HashSet member, even though Equals is overridden.
            throw new InvalidOperationException();
        }
    }
}
