/*
 * Decides whether picked sketch entities (curves and points on curves) may be used in each kind of
 * geometric constraint, such as coincident, concentric, parallel, tangent, midpoint, equal
 * distance and equal length. Each constraint has a first-selection predicate and a
 * second-selection predicate. The second one re-applies the first-selection rules to the new pick
 * and then adds the pairwise rules. Every check funnels through
 * IsValidFirstSelectionForGeneralConstraint, which looks at the license, whether the entity is
 * alive, whether it is a valid parent datum, and whether it lies on the current super-sketch
 * plane. QuickRejectCanMove and BlockConstraintsToSameCurve add the shared movability and
 * same-curve rules, and no state is kept between calls.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using OblaLio.Core;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Holds no fields, so each predicate's answer depends only on its arguments and on the
    /// session, license and sketch-plane state it reads at call time.
    /// </summary>
    public static class DCMConstraintValidationHelper
    {
        #region Private helper functions

        /// <summary>
        /// Gate shared by every constraint predicate. The checks run in order (license, alive,
        /// parent datum, geometry), and the first failure returns false. Only curve-proxy
        /// evaluations and segment points whose parent is a curve proxy can pass.
        /// </summary>
        static bool IsValidFirstSelectionForGeneralConstraint(IEvaluation eval)
        {
            // Only proceed if an active supersketcher license exists.
            if (!License.Instance.IsSuperSketcherEnabled)
            {
                return false;
            }

            // Is this alive without having to ask Occurrence.
            if (!NominalHelper.IsAlive(eval))
            {
                return false;
            }

            // Could this be a valid parent datum? if it is a handle then no. Has to be a datum, this will return true also if there is no datum.
            if (!DCMConstraintHelper.CheckValidParentDatum(eval))
            {
                return false;
            }

            // The curve branch is tested before the point branch, so an evaluation that is both a
            // curve proxy and a segment point is judged only by the curve rules.
            var curveEval = eval as IHasCurveProxy;
            if (curveEval != null)
            {
                //disallow curves from nested containers that are standalone; prevent sketch curves and text curves in drawing mode from being accepted
                var masterCurveEval = Occurrence.GetMaster<IHasCurveProxy>(curveEval);
                // A master that is a SketchCurve is accepted only when the occurrence sits inside
                // an IDCMSketchCurveContainer; otherwise it is rejected before any plane test.
                if (masterCurveEval is SketchCurve && curveEval.GetParent<IDCMSketchCurveContainer>() == null)
                {
                    return false;
                }

                IPlane sketchPlane = Session.ApplicationContext.SuperSketchContext.GetSketchPlane();
                // Once past the container check, the answer rests solely on whether the trimmed
                // curve lies in the active super-sketch plane.
                return sketchPlane.ContainsCurve(curveEval.ProxyTrimmedCurve);
            }
            // A segment point is judged through its parent curve, so the container and plane rules
            // are those of the curve it lies on.
            var pointEval = eval as ISegmentPoint;
            if (pointEval != null)
            {
                // A segment point whose parent is not a curve proxy skips this block and ends at
                // the final false.
                var curveParent = eval.Parent as IHasCurveProxy;
                if (curveParent != null)
                {
                    // Spline and Line midpoints are automatically created by spot fillets, and the user should not be able to select them as valid points to constrain.
                    if (pointEval.Evaluation is SplinePoint || pointEval.Evaluation is MidPoint)
                    {
                        return false;
                    }

                    //same rules as for IHasCurveProxy>SegmentPoint does not have sub-parents such as is_chart, text curve, profiles etc; to test this we go straight to master
                    var masterCurveEval = Occurrence.GetMaster<IHasCurveProxy>(curveParent);
                    // Same container test as the curve branch, applied to the parent curve's
                    // master.
                    if (masterCurveEval is SketchCurve && curveParent.GetParent<IDCMSketchCurveContainer>() == null)
                    {
                        return false;
                    }
                    IPlane sketchPlane = Session.ApplicationContext.SuperSketchContext.GetSketchPlane();
                    return sketchPlane.ContainsCurve(curveParent.ProxyTrimmedCurve);
                }
            }
            // Reached by evaluations that are neither curve proxies nor segment points on a curve.
            return false;
        }

        /// <summary>
        /// Shared pairwise rule. It returns false on null, on picking the same entity twice, or
        /// when the second pick fails the first-selection gate. The first pick is not re-validated
        /// here.
        /// </summary>
        static bool IsValidSecondSelectionForGeneralConstraint(IEvaluation firstEval, IEvaluation secondEval)
        {
            if (firstEval == null || secondEval == null || secondEval.Equals(firstEval))
            {
                return false;
            }
            if (!IsValidFirstSelectionForGeneralConstraint(secondEval))
            {
                return false;
            }

            // Check that a minimum of one of them is movable. This allows for locked geometry to be constrained.
            if (QuickRejectCanMove(firstEval) && QuickRejectCanMove(secondEval))
            {
                // Rejects only when QuickRejectCanMove is true for both picks, so one pick whose
                // master, or its master's parent, is a SketchCurve is enough to pass.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when neither the master evaluation nor its parent is a SketchCurve. For a
        /// segment point on a sketch curve, the parent test makes it false.
        /// </summary>
        static bool QuickRejectCanMove(IEvaluation eval)
        {
            IEvaluation masterEval = Occurrence.GetMaster(eval);
            return !(masterEval is SketchCurve) && !(masterEval.Parent is SketchCurve);
        }

        /// <summary>
        /// Returns true when the pair must be blocked: a null argument, the same entity twice, or
        /// one pick being the parent of the other or both sharing the same parent.
        /// </summary>
        static bool BlockConstraintsToSameCurve(IEvaluation firstEval, IEvaluation secondEval)
        {
            if (firstEval == null || secondEval == null || secondEval.Equals(firstEval))
            {
                return true;
            }
            // When neither pick has a curve-proxy parent (for example, two whole curves), no
            // shared curve is possible and the pair is not blocked.
            if (!(firstEval.Parent is IHasCurveProxy) && !(secondEval.Parent is IHasCurveProxy))
            {
                return false;
            }
            // For example, a segment point and the curve it lies on match the first or second
            // test, and two points on one curve match the third.
            if (firstEval.Parent.Equals(secondEval) || firstEval.Equals(secondEval.Parent) ||
                firstEval.Parent.Equals(secondEval.Parent))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Coincident
        /// <summary>
        /// Coincident adds no rule of its own to the general first-selection gate.
        /// </summary>
        public static bool IsValidFirstSelectionForCoincident(this IEvaluation eval)
        {
            return IsValidFirstSelectionForGeneralConstraint(eval);
        }

        /// <summary>
        /// The order is general gate, then pairwise gate, then same-curve block, then the
        /// geometry-type comparison for two curves.
        /// </summary>
        public static bool IsValidSecondSelectionForCoincident(this IEvaluation firstEval, IEvaluation secondEval)
        {
            if (!IsValidFirstSelectionForGeneralConstraint(secondEval))
            {
                return false;
            }
            if (!IsValidSecondSelectionForGeneralConstraint(firstEval, secondEval))
            {
                return false;
            }
            
            // Allow coincident point on point, point on vertex, etc.
            if (BlockConstraintsToSameCurve(firstEval, secondEval))
            {
                return false;
            }
            var firstCurve = firstEval as IHasCurveProxy;
            if (firstCurve != null)
            {
                var secondCurve = secondEval as IHasCurveProxy;
                // For two curves with no point curve, the runtime types of their geometry objects
                // are compared, so a line with a line passes and a line with a circle fails.
                if (secondCurve != null)
                {
                    // if either are a point curve they are valid.
                    if (firstCurve.ProxyTrimmedCurve.IsGeometry<IPointCurve>() ||
                        secondCurve.ProxyTrimmedCurve.IsGeometry<IPointCurve>())
                    {
                        return true;
                    }
                    // Check if they are of the same type (2 Lines are valid, 2 Ellipse curves are not valid)
                    return firstCurve.ProxyTrimmedCurve.Geometry.GetType() ==
                           secondCurve.ProxyTrimmedCurve.Geometry.GetType();
                }
            }
            // Pairs with at least one segment point, and curve pairs where the first is not a
            // curve proxy, are accepted once the earlier gates pass.
            return true;
        }
        #endregion

        #region Horizontal Vertical
        /// <summary>
        /// Needs the master itself to be a SketchCurve with line geometry; an occurrence whose
        /// master is some other type fails even if it passed the general gate.
        /// </summary>
        public static bool IsValidForHorizontalOrVertical(this IEvaluation eval)
        {
            if (!IsValidFirstSelectionForGeneralConstraint(eval))
            {
                return false;
            }

            //additional rules for horizontal/vertical; not for point on curve for example
            var curve = Occurrence.GetMaster(eval) as SketchCurve;
            return curve != null && curve.ProxyTrimmedCurve.IsGeometry<ILine>();
        }
        #endregion

        #region Concentric
        /// <summary>
        /// A segment point qualifies only when it sits at the centre of its parent circle, ellipse
        /// or point curve. A whole curve qualifies when its geometry is a circle, ellipse or point
        /// curve.
        /// </summary>
        public static bool IsValidFirstSelectionForConcentric(this IEvaluation eval)
        {
            if (!IsValidFirstSelectionForGeneralConstraint(eval))
            {
                return false;
            }

            // Can select the origin point of a Circle or start point of an ellipse(center).
            var paramPoint = eval as ISegmentPoint;
            // This branch returns in every case once the parent is a curve proxy, so such points
            // never reach the curve test below.
            if (paramPoint != null)
            {
                var paramParent = eval.Parent as IHasCurveProxy;
                if (paramParent != null)
                {
                    var curve = paramParent.ProxyTrimmedCurve.Curve;
                    ICircle paramCircle = curve as ICircle;
                    // The squared distance between origin and point is compared directly against
                    // DoubleAccuracy. For example, a point 0.001 from the centre gives 1e-6 and
                    // passes only if DoubleAccuracy exceeds that.
                    if (paramCircle != null &&
                        Point3D.GetDistanceSquaredOfTwoPoints(paramCircle.Origin, paramPoint.Point) <
                        Accuracy.DoubleAccuracy)
                    {
                        return true;
                    }
                    IEllipse paramEllipse = curve as IEllipse;
                    if (paramEllipse != null &&
                        Point3D.GetDistanceSquaredOfTwoPoints(paramEllipse.Origin, paramPoint.Point) <
                        Accuracy.DoubleAccuracy)
                    {
                        return true;
                    }
                    var paramPointCurve = curve as IPointCurve;
                    if (paramPointCurve != null &&
                        Point3D.GetDistanceSquaredOfTwoPoints(paramPointCurve.Origin, paramPoint.Point) <
                        Accuracy.DoubleAccuracy)
                    {
                        return true;
                    }
                    // A segment point on a qualifying curve but away from its origin, such as an
                    // arc endpoint, is rejected.
                    return false;
                }
            }
            var curveEval = eval as IHasCurveProxy;
            return curveEval != null && 
                   (curveEval.ProxyTrimmedCurve.IsGeometry<ICircle>() || 
                   curveEval.ProxyTrimmedCurve.IsGeometry<IEllipse>() ||
                   curveEval.ProxyTrimmedCurve.IsGeometry<IPointCurve>());
        }

        /// <summary>
        /// The second pick must meet the concentric first-selection rule on its own, then the
        /// general pairwise rule and the same-curve block, then the vertex rule below.
        /// </summary>
        public static bool IsValidSecondSelectionForConcentric(this IEvaluation firstEval, IEvaluation secondEval)
        {
            if (!IsValidFirstSelectionForConcentric(secondEval))
            {
                return false;
            }
            if (!IsValidSecondSelectionForGeneralConstraint(firstEval, secondEval))
            {
                return false;
            }
            // This includes point point concentric.
            if (BlockConstraintsToSameCurve(firstEval, secondEval))
            {
                return false;
            }

            // A centre point given as the second pick is accepted straight away, without the
            // vertex-pair test.
            var paramPointCurveToCurve = secondEval as ISegmentPoint;
            if (paramPointCurveToCurve != null)
            {
                var paramCurvePointToCurve = paramPointCurveToCurve.Parent as IHasCurveProxy;
                if (paramCurvePointToCurve != null)
                {
                    return true;
                }
            }

            var firstCurve = firstEval as IHasCurveProxy;
            if (firstCurve != null)
            {
                var secondCurve = secondEval as IHasCurveProxy;
                if (secondCurve != null)
                {
                    // Only a point curve as the first pick restricts the second. For example,
                    // point curve plus circle passes, point curve plus point curve fails, and
                    // circle plus point curve passes.
                    if (firstCurve.ProxyTrimmedCurve.IsGeometry<IPointCurve>())
                    {
                        // We can still create a concentric constraint between a vertex and a circle, arc, ellipse , or elliptical arc.
                        // The two object just cannot both be vertices.
                        return !secondCurve.ProxyTrimmedCurve.IsGeometry<IPointCurve>();
                    }
                }
            }
            
            // Any other combination that survived the earlier gates is accepted.
            return true;
        }
        #endregion

        #region Equal Radius
        /// <summary>
        /// Only circle geometry qualifies, tested on the underlying Curve of the trimmed proxy, so
        /// segment points and ellipses are rejected.
        /// </summary>
        public static bool IsValidFirstSelectionForEqualRadius(this IEvaluation eval)
        {
            if (!IsValidFirstSelectionForGeneralConstraint(eval))
            {
                return false;
            }
            var curveEval = eval as IHasCurveProxy;
            return curveEval != null && curveEval.ProxyTrimmedCurve.Curve.IsGeometry<ICircle>();
        }

        /// <summary>
        /// Both picks must be circles, and the pair must pass the general movability and
        /// distinctness rules.
        /// </summary>
        public static bool IsValidSecondSelectionForEqualRadius(this IEvaluation firstEval, IEvaluation secondEval)
        {
            if (!IsValidFirstSelectionForEqualRadius(secondEval))
            {
                return false;
            }

            if (!IsValidSecondSelectionForGeneralConstraint(firstEval, secondEval))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Parallel
        /// <summary>
        /// Accepts line or ellipse geometry on a curve-proxy pick, so segment points never qualify.
        /// </summary>
        public static bool IsValidFirstSelectionForParallel(this IEvaluation eval)
        {
            if (!IsValidFirstSelectionForGeneralConstraint(eval))
            {
                return false;
            }
            var curveEval = eval as IHasCurveProxy;
            return curveEval != null && (curveEval.ProxyTrimmedCurve.IsGeometry<ILine>() || curveEval.ProxyTrimmedCurve.IsGeometry<IEllipse>());
        }

        /// <summary>
        /// Checks no geometric relation between the two picks beyond each being a line or ellipse
        /// and the general pairwise rules.
        /// </summary>
        public static bool IsValidSecondSelectionForParallel(this IEvaluation firstEval, IEvaluation secondEval)
        {
            if (!IsValidFirstSelectionForParallel(secondEval))
            {
                return false;
            }

            if (!IsValidSecondSelectionForGeneralConstraint(firstEval, secondEval))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Perpendicular
        /// <summary>
        /// Accepts line, ellipse, circle or spline, each tested on the underlying Curve of the
        /// trimmed proxy.
        /// </summary>
        public static bool IsValidFirstSelectionForPerpendicular(this IEvaluation eval)
        {
            if (!IsValidFirstSelectionForGeneralConstraint(eval))
            {
                return false;
            }
            var curveEval = eval as IHasCurveProxy;
            return curveEval != null && (curveEval.ProxyTrimmedCurve.Curve.IsGeometry<ILine>() ||
                                       curveEval.ProxyTrimmedCurve.Curve.IsGeometry<IEllipse>() ||
                                       curveEval.ProxyTrimmedCurve.Curve.IsGeometry<ICircle>()||
                                       curveEval.ProxyTrimmedCurve.Curve.IsGeometry<ISpline>());
        }

        /// <summary>
        /// Same structure as the parallel check: the type filter on the second pick, then the
        /// general pairwise rules.
        /// </summary>
        public static bool IsValidSecondSelectionForPerpendicular(this IEvaluation firstEval, IEvaluation secondEval)
        {
            if (!IsValidFirstSelectionForPerpendicular(secondEval))
            {
                return false;
            }

            if (!IsValidSecondSelectionForGeneralConstraint(firstEval, secondEval))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Fixed
        /// <summary>
        /// The pick itself, or failing that its parent, must have a SketchCurve master, so a point
        /// on a sketch curve qualifies through its parent.
        /// </summary>
        public static bool IsValidForFixed(this IEvaluation eval)
        {
            // only allow to constrain individual features not parent curves
            var curve = Occurrence.GetMaster(eval) as SketchCurve;
            if (curve == null)
            {
                // The null-conditional lets a null pick reach GetMaster as null instead of
                // dereferencing it here.
                curve = Occurrence.GetMaster(eval?.Parent) as SketchCurve;
            }
            if (curve == null)
            {
                return false;
            }
            // Only after the SketchCurve test are the license, alive, datum and plane rules
            // applied.
            return IsValidFirstSelectionForGeneralConstraint(eval);
        }
        #endregion

        #region Midpoint
        public static bool IsValidFirstSelectionForMidpoint(this IEvaluation eval)
        {
            // Midpoint constraints do not work on datums; 
            if (eval is IDatumLine)
            {
                return false;
            }
            // The datum-line test runs before the general gate, so datum lines are rejected even
            // when the general rules would accept them.
            if (!IsValidFirstSelectionForGeneralConstraint(eval))
            {
                return false;
            }
            // Curve picks must be point-geometry curves or lines, while segment points skip this
            // test entirely.
            var curveEval = eval as IHasCurveProxy;
            // Will not be valid if it is a segment of a spline, this midpoint can be undone "Unset midpoint" error.
            if (curveEval != null && !curveEval.ProxyTrimmedCurve.IsGeometry<PointGeometryCurve>() && !curveEval.ProxyTrimmedCurve.IsGeometry<ILine>())
            {
                return false;
            }
            // Segment points that passed the general gate are accepted here without any geometry
            // test.
            return true;
        }

        /// <summary>
        /// The pairwise rules need at least one line, and either a segment point on a curve or a
        /// point curve to sit at its middle.
        /// </summary>
        public static bool IsValidSecondSelectionForMidpoint(this IEvaluation firstEval, IEvaluation secondEval)
        {      
            if (!IsValidFirstSelectionForMidpoint(secondEval))
            {
                return false;
            }

            if (!IsValidSecondSelectionForGeneralConstraint(firstEval, secondEval))
            {
                return false;
            }

            if (BlockConstraintsToSameCurve(firstEval, secondEval))
            {
                return false;
            }

            // at least one has to be a Line since this is a mid point constraint.
            var firstCurve = firstEval as IHasCurveProxy;
            var secondCurve = secondEval as IHasCurveProxy;

            // Fails only when neither pick is a curve proxy with line geometry. For example, a
            // segment point and a point curve fail here.
            if ((firstCurve == null || !firstCurve.ProxyTrimmedCurve.IsGeometry<ILine>())
                && (secondCurve == null || !secondCurve.ProxyTrimmedCurve.IsGeometry<ILine>()))
            {
                return false;
            }

            // Without a segment point, one of the selections has to be a vertex.
            if (!(firstEval is ISegmentPoint && firstEval.Parent is IHasCurveProxy) &&
                !(secondEval is ISegmentPoint && secondEval.Parent is IHasCurveProxy))
            {
                // Reached when neither pick is a segment point on a curve. For example, line plus
                // point curve passes, but line plus line fails because neither has point-curve
                // geometry.
                if (!((firstCurve != null && firstCurve.ProxyTrimmedCurve.IsGeometry<IPointCurve>()) || 
                    (secondCurve != null && secondCurve.ProxyTrimmedCurve.IsGeometry<IPointCurve>())))
                { 
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region tangent
        /// <summary>
        /// Requires a curve-proxy pick whose trimmed geometry is a line, circle, ellipse or spline,
        /// so segment points are rejected.
        /// </summary>
        public static bool IsValidFirstSelectionForTangent(this IEvaluation eval)
        {
            if (!IsValidFirstSelectionForGeneralConstraint(eval))
            {
                return false;
            }
            var curveEval = eval as IHasCurveProxy;
            if (curveEval == null)
            {
                return false;
            }
            return curveEval.ProxyTrimmedCurve.IsGeometry<ILine>() || 
                   curveEval.ProxyTrimmedCurve.IsGeometry<ICircle>() ||
                   curveEval.ProxyTrimmedCurve.IsGeometry<IEllipse>() ||
                   curveEval.ProxyTrimmedCurve.IsGeometry<ISpline>();
        }

        /// <summary>
        /// Besides the per-pick type filter, the only pairwise rule is that two lines cannot be
        /// tangent.
        /// </summary>
        public static bool IsValidSecondSelectionForTangent(this IEvaluation firstEval, IEvaluation secondEval)
        {
            if (!IsValidFirstSelectionForTangent(secondEval))
            {
                return false;
            }

            if (!IsValidSecondSelectionForGeneralConstraint(firstEval, secondEval))
            {
                return false;
            }

            // At least 1 of the curves must be tangentiable: line-ellipse, line-circle, circle-circle, circle-ellipse, circle-spline, ellipse-spline. Redundant callout if not true.
            var firstCurve = firstEval as IHasCurveProxy;
            var secondCurve = secondEval as IHasCurveProxy;
            // A null pick or a non-curve first pick fails here, because both must be curve
            // proxies.
            if (firstCurve == null || secondCurve == null)
            {
                return false;
            }
            // For example, line plus circle passes, while line plus line is rejected.
            if (firstCurve.ProxyTrimmedCurve.IsGeometry<ILine>() && secondCurve.ProxyTrimmedCurve.IsGeometry<ILine>())
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Equal Distance
        /// <summary>
        /// Checks a partial equal-distance selection as picks arrive. Each present pick must pass
        /// the single-selection rule, and a second target or second anchor needs its first. The
        /// four-way movability and duplicate rules apply only once both second picks exist.
        /// </summary>
        public static bool IsValidPreviewSelectionSetForEqualDistance(IEvaluation firstTarget, IEvaluation secondTarget,
            IEvaluation firstAnchor, IEvaluation secondAnchor)
        {
            // at least one target has to be selected for a valid constraint.
            if (firstTarget == null && firstAnchor == null)
            {
                return false;
            }
            // Anchors may be present while firstTarget is null, because the entry test above
            // accepts a non-null firstAnchor alone.
            if (firstTarget != null && !IsValidForEqualDistanceSingleSelection(firstTarget))
            {
                return false;
            }
            // A second target without a first target is rejected, and with one the pair must be a
            // valid equal-distance pair.
            if (secondTarget != null)
            {
                if (firstTarget == null)
                {
                    return false;
                }
                if (!IsValidForEqualDistanceSingleSelection(secondTarget))
                {
                    return false;
                }
                if (!IsValidEqualDistancePair(firstTarget, secondTarget))
                {
                    return false;
                }
            }
            if (firstAnchor != null && !IsValidForEqualDistanceSingleSelection(firstAnchor))
            {
                return false;
            }
            if (secondAnchor != null)
            {
                if (firstAnchor == null)
                {
                    return false;
                }
                if (!IsValidForEqualDistanceSingleSelection(secondAnchor))
                {
                    return false;
                }
                if (!IsValidEqualDistancePair(firstAnchor, secondAnchor))
                {
                    return false;
                }
            }

            // Both Pairs must have one movable sketch or be unlocked
            if (secondTarget != null && secondAnchor != null)
            {
                // Rejects when QuickRejectCanMove is true for all four picks, then rejects when
                // two or more target–anchor matches exist.
                if (QuickRejectCanMove(firstTarget) && QuickRejectCanMove(secondTarget) &&
                    QuickRejectCanMove(firstAnchor) && QuickRejectCanMove(secondAnchor))
                {
                    return false;
                }
                // Check valid entities for at most one duplicate entity
                if (!EqualDistanceCheckForAtMostOneDuplicate(firstTarget, secondTarget, firstAnchor, secondAnchor))
                {
                    return false;
                }              
            }
            return true;
        }

        /// <summary>
        /// All four picks are required. It applies the same single, pair, movability and duplicate
        /// rules as the preview, without its partial-selection allowances.
        /// </summary>
        public static bool IsValidFinalSelectionSetForEqualDistance(IEvaluation firstTarget, IEvaluation secondTarget, IEvaluation firstAnchor, IEvaluation secondAnchor)
        {
            if (firstTarget == null || secondTarget == null || firstAnchor == null || secondAnchor == null)
            {
                return false;
            }
            if (!IsValidForEqualDistanceSingleSelection(firstTarget))
            {
                return false;
            }
            if (!IsValidForEqualDistanceSingleSelection(secondTarget))
            {
                return false;
            }
            if (!IsValidEqualDistancePair(firstTarget, secondTarget))
            {
                return false;
            }
            if (!IsValidForEqualDistanceSingleSelection(firstAnchor))
            {
                return false;
            }
            if (!IsValidForEqualDistanceSingleSelection(secondAnchor))
            {
                return false;
            }
            if (!IsValidEqualDistancePair(firstAnchor, secondAnchor))
            {
                return false;
            }
            // One pick whose master, or its master's parent, is a SketchCurve is enough to pass.
            if (QuickRejectCanMove(firstTarget) && QuickRejectCanMove(secondTarget) && QuickRejectCanMove(firstAnchor) && QuickRejectCanMove(secondAnchor))
            {
                return false;
            }
            // Check valid entities for at most 1 duplicate entity
            if (!EqualDistanceCheckForAtMostOneDuplicate(firstTarget, secondTarget, firstAnchor, secondAnchor))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// General gate plus line geometry on a curve-proxy pick.
        /// </summary>
        public static bool IsValidForEqualLengthSelection(IEvaluation eval)
        {
            if (!IsValidFirstSelectionForGeneralConstraint(eval))
            {
                return false;
            }
            var curveEval = eval as IHasCurveProxy;
            return curveEval != null && (curveEval.ProxyTrimmedCurve.IsGeometry<ILine>());
        }

        /// <summary>
        /// A pick qualifies for equal distance when it is a line or point curve, or a segment point
        /// lying on a curve.
        /// </summary>
        public static bool IsValidForEqualDistanceSingleSelection(IEvaluation eval)
        {
            if (!IsValidFirstSelectionForGeneralConstraint(eval))
            {
                return false;
            }

            var curveEval = eval as IHasCurveProxy;
            if (curveEval != null)
            {
                // Any other curve geometry, such as a circle, makes the pick fail.
                return curveEval.ProxyTrimmedCurve.IsGeometry<ILine>() || curveEval.ProxyTrimmedCurve.IsGeometry<IPointCurve>();
            }
            var paramEval = eval as ISegmentPoint;
            if (paramEval != null)
            {
                // After the general gate this is always true for a segment point, since that gate
                // already demands a curve-proxy parent.
                return paramEval.Parent is IHasCurveProxy;
            }
            return false;
        }

        /// <summary>
        /// Decides whether two picks can define a measurable distance. Identical picks are accepted
        /// at once, while a point that lies on the other entity, coincident lines, or two lines
        /// both marked by QuickRejectCanMove that are not parallel are rejected.
        /// </summary>
        public static bool IsValidEqualDistancePair(IEvaluation firstEval, IEvaluation secondEval)
        {
            // Returns true, not false, for the same entity twice; the duplicate count in the
            // four-way checks limits how often this may occur.
            if (firstEval.Equals(secondEval))
            {
                return true;
            }

            var firstCurve = firstEval as IHasCurveProxy;
            var secondCurve = secondEval as IHasCurveProxy;
            var firstPoint = firstEval as ISegmentPoint;
            var secondPoint = secondEval as ISegmentPoint;

            // curveCurve, curveVertex, vertexCurve, vertexVertex
            if (firstCurve != null)
            {
                if (secondCurve != null)
                {
                    // GetGeometry returns null for non-line curves, and the branches below use
                    // those nulls to tell lines from point curves.
                    var firstLine = firstCurve.ProxyTrimmedCurve.GetGeometry<ILine>();
                    var secondLine = secondCurve.ProxyTrimmedCurve.GetGeometry<ILine>();
                    // A non-line first curve must be a point curve, and it is rejected when it
                    // lies on the second curve. This also covers two point curves at the same
                    // spot.
                    if (firstLine == null)
                    {
                        var firstPoint3D = firstCurve.ProxyTrimmedCurve.GetGeometry<IPointCurve>();
                        if (firstPoint3D == null)
                        {
                            return false;
                        }
                        // Tests the point against the second curve's underlying Curve, not against
                        // its trimmed proxy.
                        if (secondCurve.ProxyTrimmedCurve.Curve.ContainsPoint(firstPoint3D.Origin))
                        {
                            return false;
                        }
                        return true;
                    }
                    // Line first and point curve second, with the same lies-on rejection applied
                    // the other way round.
                    if (secondLine == null)
                    {
                        var secondPoint3D = secondCurve.ProxyTrimmedCurve.GetGeometry<IPointCurve>();
                        if (secondPoint3D == null)
                        {
                            return false;
                        }
                        if (firstCurve.ProxyTrimmedCurve.Curve.ContainsPoint(secondPoint3D.Origin))
                        {
                            return false;
                        }
                        return true;
                    }
                    // Two coincident lines give zero distance, so the pair is rejected.
                    if (Line.Coincident(firstLine, secondLine))
                    {
                        return false;
                    }
                    // Parallelism is required only when QuickRejectCanMove is true for both lines,
                    // so any two lines pass this step when either has a SketchCurve master or
                    // master parent.
                    if (QuickRejectCanMove(firstEval) && QuickRejectCanMove(secondEval))
                    {
                        if (!firstLine.Direction.IsParallelTo(secondLine.Direction))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                // A curve paired with a segment point is rejected when the curve passes through
                // the point. Any curve type is allowed here, not only lines.
                if (secondPoint != null)
                {
                    if (firstCurve.ProxyTrimmedCurve.Curve.ContainsPoint(secondPoint.Point))
                    {
                        return false;
                    }
                    return true;
                }
                // Reached when the second pick is neither a curve proxy nor a segment point.
                return false;
            }
            if (firstPoint != null)
            {
                if (secondCurve != null)
                {
                    var secondLine = secondCurve.ProxyTrimmedCurve.GetGeometry<ILine>();
                    // A segment point paired with a non-line curve needs that curve to be a point
                    // curve at least LengthAccuracy away.
                    if (secondLine == null)
                    {
                        var secondPoint3D = secondCurve.ProxyTrimmedCurve.GetGeometry<IPointCurve>();
                        if (secondPoint3D == null)
                        {
                            return false;
                        }
                        // For example, with LengthAccuracy 1e-6, a point 5e-7 from the vertex is
                        // rejected as the same location.
                        if (Point3D.GetDistanceOfTwoPoints(firstPoint.Point, secondPoint3D.Origin) < Accuracy.LengthAccuracy)
                        {
                            return false;
                        }
                        return true;
                    }
                    // Tested against the line geometry itself rather than its trimmed Curve.
                    if (secondLine.ContainsPoint(firstPoint.Point))
                    {
                        return false;
                    }
                    return true;
                }
                if (secondPoint != null)
                {
                    // Two segment points are rejected when CompareXYZ reports them equal within
                    // LengthAccuracy.
                    if (firstPoint.Point.CompareXYZ(secondPoint.Point, Accuracy.LengthAccuracy) == 0)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            // A first pick that is neither a curve proxy nor a segment point cannot form a pair.
            return false;
        }

        /// <summary>
        /// Counts equalities between each target and each anchor, so the count ranges from 0 to 4.
        /// All arguments must be non-null, since Equals is called on the targets.
        /// </summary>
        static bool EqualDistanceCheckForAtMostOneDuplicate(IEvaluation firstTarget, IEvaluation secondTarget, IEvaluation firstAnchor,
            IEvaluation secondAnchor)
        {
            int duplicateCounter = 0;

            if (firstTarget.Equals(firstAnchor))
            {
                duplicateCounter++;
            }
            if (firstTarget.Equals(secondAnchor))
            {
                duplicateCounter++;
            }
            if (secondTarget.Equals(firstAnchor))
            {
                duplicateCounter++;
            }
            if (secondTarget.Equals(secondAnchor))
            {
                duplicateCounter++;
            }
            // For example, firstTarget equal to firstAnchor and secondTarget equal to secondAnchor
            // gives 2 and fails. A single shared entity gives 1 and passes.
            return duplicateCounter < 2;
        }
        #endregion

        #region Equal Length
        /// <summary>
        /// Requires a curve-proxy pick that passes the general gate, has line geometry and is not a
        /// datum line. The short-circuit order means the datum test runs last.
        /// </summary>
        public static bool IsValidFirstSelectionForEqualLength(IEvaluation eval)
        {
            var curve = eval as IHasCurveProxy;
            // Equal length constraints do not work on datums; 
            return curve != null && IsValidFirstSelectionForGeneralConstraint(eval) &&
                   curve.ProxyTrimmedCurve.IsGeometry<ILine>() && !(eval is IDatumLine);
        }

        /// <summary>
        /// Runs the full first-selection rule on the second pick, then the general pairwise rule.
        /// </summary>
        public static bool IsValidSecondSelectionForEqualLength(IEvaluation firstEval, IEvaluation secondEval)
        {
            return IsValidFirstSelectionForEqualLength(secondEval) &&
                IsValidSecondSelectionForGeneralConstraint(firstEval, secondEval);
        }

        /// <summary>
        /// Needs two distinct curve proxies that both have line geometry.
        /// </summary>
        public static bool IsValidEqualLengthPair(IEvaluation firstEval, IEvaluation secondEval)
        {
            var firstCurve = firstEval as IHasCurveProxy;
            var secondCurve = secondEval as IHasCurveProxy;

            // If master is the same then we can exit, we cannot contrain a curve to itself.
            if (firstCurve == null || secondCurve == null || firstCurve.Equals(secondCurve))
            {
                return false;
            }
            ILine firstLine = firstCurve.ProxyTrimmedCurve.GetGeometry<ILine>();
            ILine secondLine = secondCurve.ProxyTrimmedCurve.GetGeometry<ILine>();
            // Here QuickRejectCanMove must be false for both picks, so each master, or its
            // master's parent, must be a SketchCurve. This is stricter than the one-of-two rule in
            // the general pairwise check.
            return firstLine != null && secondLine != null && !QuickRejectCanMove(firstEval) && !QuickRejectCanMove(secondEval);
        }
        #endregion
    }
}
