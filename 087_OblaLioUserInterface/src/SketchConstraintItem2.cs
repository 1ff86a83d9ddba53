/*
 * Computes placement, anchor points and directions, for a sketch constraint that refers to two
 * curves. Compare reports whether cached update states still match the constraint and both
 * selected curves. TryUpdateConstraintItem refreshes each curve's visibility and calls SetLocation
 * only when a visibility flag changes. When both curves are visible and touch, one anchor at the
 * touching point is used with a direction bisecting the two curves; otherwise anchors go at curve
 * midpoints.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal class SketchConstraintItem2 : SketchConstraintItem
    {
        /// <summary>
        /// Second-curve counterparts of the base item's UpdateState1, Visible1, Anchor1 and Dir1.
        /// </summary>
        internal ObjectId UpdateState2;
        internal bool Visible2;
        internal Point3D Anchor2;
        internal Vector Dir2;

        internal SketchConstraintItem2(ISketchConstraintProxy constraint) : base(constraint)
        {
        }

        /// <summary>
        /// Returns false as soon as the constraint definition or either selected curve reports an
        /// update state other than the cached one; selections must hold at least two entries.
        /// </summary>
        internal override bool Compare(ISketchConstraintProxy constraint)
        {
            if (UpdateState != constraint.Definition.UpdateState)
                return false;
            var selections = constraint.DimensionSelections;
            if (UpdateState1 != GetUpdateState(selections[0].CurveEval)) return false;
            if (UpdateState2 != GetUpdateState(selections[1].CurveEval)) return false;
            return true;
        }

        /// <summary>
        /// Visibility is read from the curves with any overrides applied; placement is recomputed
        /// only when at least one flag changed, and the method returns true in every case. A
        /// selection whose curve is not an ISketchCurve is passed on as null.
        /// </summary>
        internal override bool TryUpdateConstraintItem(ISketchConstraintProxy constraint, Direction dirZ, IHasVisualOverride overrides)
        {
            var selections = constraint.DimensionSelections;
            var trim1 = selections[0].CurveEval as ISketchCurve;
            var trim2 = selections[1].CurveEval as ISketchCurve;
            bool visible1 = AppearanceHelper.IsVisible(trim1, overrides);
            bool visible2 = AppearanceHelper.IsVisible(trim2, overrides);
            if (Visible1 != visible1 || Visible2 != visible2)
            {
                Visible1 = visible1;
                Visible2 = visible2;
                SetLocation(trim1, trim2, dirZ);
            }
            return true;
        }

        internal void SetLocation(IHasCurveProxy curve1, IHasCurveProxy curve2, Direction dirZ)
        {
            if (Visible1 && Visible2)
            {
                double closestDist;
                Point3D ptA, ptB;
                // The curves count as touching when their closest points lie within
                // Accuracy.FitTolerance; ptA on the first curve then becomes the single anchor.
                if (DefaultModeler.Modeler.TryGetClosestSpan(curve1.ProxyTrimmedCurve, curve2.ProxyTrimmedCurve, out ptA,
                        out ptB, out closestDist) && closestDist <= Accuracy.FitTolerance)
                {
                    Anchor1 = ptA;
                    var circle1 = curve1.ProxyTrimmedCurve.Curve as ICircle;
                    var circle2 = curve2.ProxyTrimmedCurve.Curve as ICircle;
                    Direction tangent1;
                    Direction tangent2;
                    // A circle supplies its tangent at ptA; any other curve is represented by the
                    // direction from ptA to its trimmed end farther from ptA, which points away
                    // from the joint.
                    if (circle1 != null || circle2 != null)
                    {
                        if (circle1 != null && circle2 != null)
                        {
                            tangent1 = circle1.ProjectPoint(ptA).Tangent;
                            tangent2 = circle2.ProjectPoint(ptA).Tangent;
                        }
                        else if (circle1 != null)
                        {
                            tangent1 = circle1.ProjectPoint(ptA).Tangent;
                            var farEnd = (ptA - curve2.ProxyTrimmedCurve.StartPoint).MagnitudeSquared < (ptA - curve2.ProxyTrimmedCurve.EndPoint).MagnitudeSquared
                                ? curve2.ProxyTrimmedCurve.EndPoint : curve2.ProxyTrimmedCurve.StartPoint;
                            tangent2 = new Direction(ptA, farEnd);
                        }
                        else
                        {
                            var farEnd = (ptA - curve1.ProxyTrimmedCurve.StartPoint).MagnitudeSquared < (ptA - curve1.ProxyTrimmedCurve.EndPoint).MagnitudeSquared
                                ? curve1.ProxyTrimmedCurve.EndPoint : curve1.ProxyTrimmedCurve.StartPoint;
                            tangent1 = new Direction(ptA, farEnd);
                            tangent2 = circle2.ProjectPoint(ptA).Tangent;
                        }
                    }
                    else // line/line
                    {
                        var end1 = (ptA - curve1.ProxyTrimmedCurve.StartPoint).MagnitudeSquared < (ptA - curve1.ProxyTrimmedCurve.EndPoint).MagnitudeSquared
                            ? curve1.ProxyTrimmedCurve.EndPoint : curve1.ProxyTrimmedCurve.StartPoint;
                        var end2 = (ptA - curve2.ProxyTrimmedCurve.StartPoint).MagnitudeSquared < (ptA - curve2.ProxyTrimmedCurve.EndPoint).MagnitudeSquared
                            ? curve2.ProxyTrimmedCurve.EndPoint : curve2.ProxyTrimmedCurve.StartPoint;
                        tangent1 = new Direction(ptA, end1);
                        tangent2 = new Direction(ptA, end2);
                        // Coincident end points give a zero direction, so a perpendicular to dirZ
                        // is used instead, and for the second curve the cross product of dirZ with
                        // the first tangent.
                        if (tangent1.IsZero)
                            tangent1 = dirZ.ArbitraryPerpendicular;
                        if (tangent2.IsZero)
                            tangent2 = Direction.Cross(dirZ, tangent1);
                    }

                    double angle;
                    // Within 0.0001 radians of 0, π or 2π the bisector would lie along the curves
                    // or vanish, so tangent2 is turned perpendicular to tangent1 in the view
                    // plane. An angle below π/2 or above 3π/2 flips tangent1, e.g. 60 degrees
                    // becomes 240, so the bisector falls on the obtuse side. If no angle can be
                    // found the tangents are kept.
                    if (Vector.TryGetAngleClockwiseViewedInDir(tangent1, tangent2, dirZ, out angle))
                    {
                        if (angle < 0.0001 || angle > Math.PI * 2 - 0.0001 ||
                            ((angle > Math.PI - 0.0001) && (angle < Math.PI + 0.0001)))
                        {
                            // pick a better direction
                            tangent2 = Vector.Cross(tangent1, dirZ).Direction;
                        }
                        else if ((angle < Math.PI * 0.5 - 0.0001) || (angle > Math.PI * 1.5 + 0.0001))
                        {
                            tangent1 = -tangent1;
                        }
                    }
                    // Dir1 is the unit bisector of the two tangents scaled by 1.41, e.g.
                    // perpendicular unit tangents give a 45-degree direction of length 1.41.
                    // Anchor2 is set to x = double.MaxValue and Dir2 is left unchanged on this
                    // path.
                    Dir1 = ((tangent1 + tangent2) * 0.5).Direction.UnitVector * 1.41;
                    Anchor2 = new Point3D(double.MaxValue, 0, 0);
                }
                else
                {
                    // Separate curves each get an anchor at the middle of their trimmed range,
                    // with a direction from the circle helper for circles or from the curve's
                    // start point otherwise.
                    Point3D pt;
                    var circle1 = curve1.ProxyTrimmedCurve.Curve as ICircle;
                    pt = curve1.ProxyTrimmedCurve.EvalProportion(0.5).Point;
                    Anchor1 = pt;
                    if (circle1 != null)
                        Dir1 = GetCircleDirection(circle1, pt, dirZ);
                    else
                        Dir1 = GetCurveDirection(pt, curve1.ProxyTrimmedCurve.StartPoint, dirZ, Plane);
                    var circle2 = curve2.ProxyTrimmedCurve.Curve as ICircle;
                    pt = curve2.ProxyTrimmedCurve.EvalProportion(0.5).Point;
                    Anchor2 = pt;
                    if (circle2 != null)
                        Dir2 = GetCircleDirection(circle2, pt, dirZ);
                    else
                        Dir2 = GetCurveDirection(pt, curve2.ProxyTrimmedCurve.StartPoint, dirZ, Plane);
                }
            }
            else
            {
                // Only a visible curve's anchor and direction are refreshed here while the hidden
                // curve keeps its previous values; when both are hidden both are refreshed.
                if (!Visible2)
                {
                    var circle1 = curve1.ProxyTrimmedCurve.Curve as ICircle;
                    var pt = curve1.ProxyTrimmedCurve.EvalProportion(0.5).Point;
                    Anchor1 = pt;
                    if (circle1 != null)
                        Dir1 = GetCircleDirection(circle1, pt, dirZ);
                    else
                        Dir1 = GetCurveDirection(pt, curve1.ProxyTrimmedCurve.StartPoint, dirZ, Plane);
                }
                if (!Visible1)
                {
                    var circle2 = curve2.ProxyTrimmedCurve.Curve as ICircle;
                    var pt = curve2.ProxyTrimmedCurve.EvalProportion(0.5).Point;
                    Anchor2 = pt;
                    if (circle2 != null)
                        Dir2 = GetCircleDirection(circle2, pt, dirZ);
                    else
                        Dir2 = GetCurveDirection(pt, curve2.ProxyTrimmedCurve.StartPoint, dirZ, Plane);
                }
            }
        }
    }
}
