/*
 * Builds status-bar text for a measure tool from one or two picked entities.
 * GetMeasurementofEntities is the entry point: it maps the picks into model space, chooses the
 * units, then passes one pick to GetMeasureOfOneEntity or two to GetMeasureofTwoEntities. Those
 * dispatchers test the runtime interface of each pick and call a TryGetMeasure overload for each
 * type or type pair. Each overload clears its label and returns false when its inputs do not
 * apply, so the dispatcher can try the next one; otherwise it formats a coordinate, length,
 * radius, distance, offset, area or angle through the Format helpers. No state is kept between
 * calls apart from the static status-bar format options.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Properties;
    using OblaLio.Collections;
    using OblaLio.Drawing;
    using OblaLio.Geometry;
    using OblaLio.Numeric;
    using OblaLio.Sketch;
    using OblaLio.UserInterface;

    /// <summary>
    /// Its methods hold no per-call state, so they can be called in any order and from any caller
    /// that supplies units.
    /// </summary>
    public static class MeasureToolHelper
    {
        /// <summary>
        /// Always returns a displayable string. No picks, more than two picks, or any exception
        /// raised while measuring all give an empty string; for example, three picks return ""
        /// without any geometry being read.
        /// </summary>
        public static string GetMeasurementofEntities(IInteractionContext context, ICollection<IEvaluation> evals)
        {
            try
            {
                if (evals.Count == 0 || evals.Count > 2)
                {
                    return string.Empty;
                }

                var units = context.Units;
                // Picks are converted before any geometry is read, so every measurement below is
                // made in model space rather than in the view where the entity was picked.
                var convertedPickEvals = new List<IEvaluation>(evals.Select(DrawingViewHelper.ConvertToModelSpace));
                var firstNomEval = convertedPickEvals.GetFirstMember();

                // Units normally come from the context. They are replaced by the first pick's
                // effective units parent's units only when that parent exists and its units have a
                // small length scale. The second pick's parent is never consulted.
                var effectiveUnitsParent = DocumentUnitHelper.GetEffectiveUnitsParent(firstNomEval);
                if (effectiveUnitsParent != null && effectiveUnitsParent.DemandUnitsEval.Units.IsLengthScaleSmall)
                {
                    units = effectiveUnitsParent.DemandUnitsEval.Units;
                }

                // With one pick, the first and last members are the same entity, so the count
                // alone decides the branch.
                if (convertedPickEvals.Count == 1)
                {
                    return GetMeasureOfOneEntity(firstNomEval, units);
                }

                // Pick order is kept: the pair dispatch branches on the first entity's type.
                var secondNomEval = convertedPickEvals.GetLastMember();
                return GetMeasureofTwoEntities(firstNomEval, secondNomEval, units);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Decides whether a line-line angle should be shown as its supplement. Only two segments
        /// whose trimmed curves are both lines qualify, and the decision is delegated to
        /// LinePlaneAngleDerivedValue using each line and its trimmed curve's midpoint. Any other
        /// pair gives false, so the plain angle between the directions is shown.
        /// </summary>
        private static bool ReturnSupplementaryAngle(IEvaluation eval1, IEvaluation eval2)
        {
            if (!(eval1 is ISegment segment1) || !(eval2 is ISegment segment2) ||
                !segment1.TryGetTrimmedCurve(out var trimCurve1) || !segment2.TryGetTrimmedCurve(out var trimCurve2))
            {
                return false;
            }

            if (!(trimCurve1.Curve is ILine line1) || !(trimCurve2.Curve is ILine line2))
            {
                return false;
            }

            return LinePlaneAngleDerivedValue.ShouldReturnSupplementaryAngle(line1, trimCurve1.MidPoint, line2, trimCurve2.MidPoint);
        }
        /// <summary>
        /// Shared by the length, radius, offset, distance and area formatters. Coordinate output
        /// uses the allow-negative option set instead.
        /// </summary>
        private static Length.FormatOptions formatOptions = Length.FormatOptions.DefaultStatusBarFormatting;
        /// <summary>
        /// Each Format helper inserts a caption and a unit-formatted value into the
        /// MeasureStatusBarFormat resource, so all measure results share one layout.
        /// </summary>
        public static string FormatDistance(double dValue, IUnits units)
        {
            return string.Format(Resources.MeasureStatusBarFormat, Resources.MeasureDistance, Length.Format(dValue, units, true, formatOptions));
        }
        /// <summary>
        /// Takes its caption from CurveLengthDerivedValue rather than from the local resources.
        /// </summary>
        public static string FormatLength(double dValue, IUnits units)
        {
            return string.Format(Resources.MeasureStatusBarFormat, CurveLengthDerivedValue.LengthString, Length.Format(dValue, units, true, formatOptions));
        }
        public static string FormatRadius(double dValue, IUnits units)
        {
            return string.Format(Resources.MeasureStatusBarFormat, Resources.MeasureRadius, Length.Format(dValue, units, true, formatOptions));
        }
        /// <summary>
        /// Used for the difference of radii between concentric circles or coaxial cylinders.
        /// </summary>
        public static string FormatOffset(double dValue, IUnits units)
        {
            return string.Format(Resources.MeasureStatusBarFormat, Resources.MeasureOffset, Length.Format(dValue, units, true, formatOptions));
        }
        /// <summary>
        /// Angular precision, trailing zeros and the angular unit come from the units' own
        /// settings, not from formatOptions. Most callers here derive the value from Math.Acos and
        /// Math.PI, so it is in radians.
        /// </summary>
        public static string FormatAngle(double dValue, IUnits units)
        {
            return string.Format(Resources.MeasureStatusBarFormat, ArcAngleDerivedValue.AngleString, Angle.Format(dValue, units.LengthProperties.AngularPrecision, units.LengthProperties.AngularTrailingZeros, units.AngularUnits));
        }
        /// <summary>
        /// Area is formatted by AreaValueInfo with the same shared options as lengths.
        /// </summary>
        public static string FormatArea(double dValue, IUnits units)
        {
            return string.Format(Resources.MeasureStatusBarFormat, Resources.MeasureArea, AreaValueInfo.Instance.Format(dValue, units, formatOptions, true));
        }
        /// <summary>
        /// Point-like entities are tried first and shown as coordinates. Only when no point is
        /// found does it try the segment, face, mesh and block-edge measures in that order,
        /// stopping at the first overload that returns true. Returns an empty string when nothing
        /// applies.
        /// </summary>
        public static string GetMeasureOfOneEntity(IEvaluation eval, IUnits units)
        {
            Point3D? point = null;
            if (eval is ISegmentPoint)
            {
                point = ((ISegmentPoint)eval).Point;
            }
            else if (eval is IDatumPoint)
            {
                point = ((IDatumPoint)eval).Point;
            }
            else if (eval is IMeshPoint)
            {
                IMeshPoint meshPoint = eval as IMeshPoint;
                // Only the three vertex codes give a point. Edge or triangle hits leave point null
                // and are measured later by the IMeshPoint overload.
                if (meshPoint.Code == MeshPointCode.P0Point || meshPoint.Code == MeshPointCode.P1Point || meshPoint.Code == MeshPointCode.P2Point)
                {
                    point = meshPoint.HitPoint;
                }
            }
            else if (eval is IImplicitCustomObject)
            {
                IImplicitCustomObject implicitCustomObj = eval as IImplicitCustomObject;
                ITrimmedCurve measureRef;
                // A custom object gives a point only when its measurement reference curve is a
                // PointGeometryCurve; otherwise it falls through to the overload chain below.
                if (implicitCustomObj.TryGetMeasurementReference(out measureRef))
                {
                    if (measureRef.Curve is PointGeometryCurve)
                    {
                        point = ((IHasOrigin)measureRef.Curve).Origin;
                    }
                }
            }
            else if (eval is IBlockVertex)
            {
                point = ((IBlockVertex)eval).Position;
            }

            if (point != null)
            {
                // Coordinates can be negative, so the allow-negative options are used instead of
                // formatOptions. For example, point (-2, 0, 5) is shown as x = -2, y = 0, z = 5 in
                // the given units.
                var mathopts = Length.FormatOptions.DefaultAllowNegativeStatusBarFormatting;
                return string.Format("x = {0}, y = {1}, z = {2}", Length.Format(point.Value.X, units, true, mathopts),
                    Length.Format(point.Value.Y, units, true, mathopts), Length.Format(point.Value.Z, units, true, mathopts));
            }

            // A failed cast passes null, and each overload returns false on null. This is what
            // lets the chain act as a type switch.
            string displayLabel;
            if (TryGetMeasure(eval as ISegment, units, out displayLabel))
            {
                return displayLabel;
            }

            // The face overload returns true for any face that yields geometry, even one with no
            // radius. Such a face ends the chain here with an empty label.
            if (TryGetMeasure(eval as INominalFace, units, out displayLabel))
            {
                return displayLabel;
            }

            // The mesh overload returns true for every non-null mesh point, so the block-edge
            // measure is reached only by entities that are not mesh points.
            if (TryGetMeasure(eval as IMeshPoint, units, out displayLabel))
            {
                return displayLabel;
            }

            if (TryGetMeasure(eval as IBlockEdge, units, out displayLabel))
            {
                return displayLabel;
            }

            return string.Empty;
        }
        /// <summary>
        /// Branches on the first entity's type. Inside each branch the pair overloads are called
        /// with arguments in the fixed order point, edge, sketch curve, face, so one overload
        /// serves both pick orders; for example, a face followed by a point calls the (point, face)
        /// overload. The last call in each branch has its result ignored and its label is returned
        /// as is. That label is empty when the second entity matched nothing, because every
        /// overload clears it first.
        /// </summary>
        public static string GetMeasureofTwoEntities(IEvaluation eval1, IEvaluation eval2, IUnits units)
        {
            string displayLabel = string.Empty;
            if (eval1 is ISegmentPoint)
            {
                ISegmentPoint node1 = eval1 as ISegmentPoint;
                if (TryGetMeasure(node1, eval2 as ISegmentPoint, units, out displayLabel))
                {
                    return displayLabel;
                }

                if (TryGetMeasure(node1, eval2 as INominalEdge, units, out displayLabel))
                {
                    return displayLabel;
                }

                if (TryGetMeasure(node1, eval2 as ISketchCurve, units, out displayLabel))
                {
                    return displayLabel;
                }

                TryGetMeasure(node1, eval2 as INominalFace, units, out displayLabel);
                return displayLabel;
            }

            if (eval1 is INominalEdge)
            {
                INominalEdge edge1 = eval1 as INominalEdge;
                if (TryGetMeasure(eval2 as ISegmentPoint, edge1, units, out displayLabel))
                {
                    return displayLabel;
                }

                if (TryGetMeasure(edge1, eval2 as INominalEdge, units, out displayLabel))
                {
                    return displayLabel;
                }

                if (TryGetMeasure(edge1, eval2 as ISketchCurve, units, out displayLabel))
                {
                    return displayLabel;
                }

                TryGetMeasure(edge1, eval2 as INominalFace, units, out displayLabel);
                return displayLabel;
            }

            if (eval1 is ISketchCurve)
            {
                ISketchCurve sketchCurve1 = eval1 as ISketchCurve;
                if (TryGetMeasure(eval2 as ISegmentPoint, sketchCurve1, units, out displayLabel))
                {
                    return displayLabel;
                }

                if (TryGetMeasure(eval2 as INominalEdge, sketchCurve1, units, out displayLabel))
                {
                    return displayLabel;
                }

                if (TryGetMeasure(sketchCurve1, eval2 as ISketchCurve, units, out displayLabel))
                {
                    return displayLabel;
                }

                TryGetMeasure(sketchCurve1, eval2 as INominalFace, units, out displayLabel);
                return displayLabel;
            }

            if (eval1 is INominalFace)
            {
                INominalFace face1 = eval1 as INominalFace;
                if (TryGetMeasure(eval2 as ISegmentPoint, face1, units, out displayLabel))
                {
                    return displayLabel;
                }

                if (TryGetMeasure(eval2 as INominalEdge, face1, units, out displayLabel))
                {
                    return displayLabel;
                }

                if (TryGetMeasure(eval2 as ISketchCurve, face1, units, out displayLabel))
                {
                    return displayLabel;
                }

                TryGetMeasure(face1, eval2 as INominalFace, units, out displayLabel);
                return displayLabel;
            }

            // Reached only when the first entity is not a segment point, edge, sketch curve or
            // face. Datum-line pairs are tried before general datum pairs.
            if (TryGetMeasure(eval1 as IDatumLine, eval2 as IDatumLine, units, out displayLabel))
            {
                return displayLabel;
            }

            if (TryGetMeasure(eval1 as IDatum, eval2 as IDatum, units, out displayLabel))
            {
                return displayLabel;
            }

            // A vertex paired with anything other than a vertex falls through to the block-edge
            // check below.
            if (eval1 is IBlockVertex && TryGetMeasure(eval1 as IBlockVertex, eval2 as IBlockVertex, units, out displayLabel))
            {
                return displayLabel;
            }

            if (eval1 is IBlockEdge)
            {
                TryGetMeasure(eval1 as IBlockEdge, eval2 as IBlockEdge, units, out displayLabel);
                return displayLabel;
            }

            // No branch matched, so the label is still the empty string set at the start.
            return displayLabel;
        }
        /// <summary>
        /// Reports the radius of any geometry that exposes one. A null argument, meaning the
        /// geometry has no radius, gives false and an empty label.
        /// </summary>
        private static bool TryGetRadius(IHasRadius hasRadius, IUnits units, out string displayLabel)
        {
            if (hasRadius != null)
            {
                displayLabel = FormatRadius(hasRadius.Radius, units);
                return true;
            }

            displayLabel = string.Empty;
            return false;
        }
        /// <summary>
        /// Shows the point curve's origin as coordinates, in the same allow-negative format that
        /// GetMeasureOfOneEntity uses.
        /// </summary>
        private static bool TryGetPoint(IPointCurve pointCurve, IUnits units, out string displayLabel)
        {
            if (pointCurve != null)
            {
                var mathopts = Length.FormatOptions.DefaultAllowNegativeStatusBarFormatting;
                displayLabel = string.Format("x = {0}, y = {1}, z = {2}", Length.Format(pointCurve.Origin.X, units, true, mathopts),
                    Length.Format(pointCurve.Origin.Y, units, true, mathopts), Length.Format(pointCurve.Origin.Z, units, true, mathopts));
                return true;
            }

            displayLabel = string.Empty;
            return false;
        }
        /// <summary>
        /// Measures in priority order: a radius for curves that have one, so an arc shows its
        /// radius and not its length; then coordinates for a point curve; otherwise the trimmed
        /// curve's length. Returns false only for null or for a segment without a trimmed curve.
        /// </summary>
        private static bool TryGetMeasure(ISegment segment, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            ITrimmedCurve trimmedCurve;
            if (segment == null || !segment.TryGetTrimmedCurve(out trimmedCurve))
            {
                return false;
            }

            if (TryGetRadius(trimmedCurve.GetGeometry<IHasRadiusGeometry>(), units, out displayLabel))
            {
                return true;
            }

            if (TryGetPoint(trimmedCurve.GetGeometry<IPointCurve>(), units, out displayLabel))
            {
                return true;
            }

            displayLabel = FormatLength(trimmedCurve.Length, units);
            return true;
        }

        /// <summary>
        /// Returns true whenever the face yields geometry. The label holds a radius only when the
        /// face geometry has one and stays empty otherwise.
        /// </summary>
        public static bool TryGetMeasure(INominalFace nomFace, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            IGeometry geometry;
            if (nomFace == null || !nomFace.TryGetGeometry(out geometry))
            {
                return false;
            }

            TryGetRadius(nomFace.GetGeometry<IHasRadiusGeometry>(), units, out displayLabel);
            return true;
        }
        /// <summary>
        /// For the three edge codes, the label is the distance between the two named corners
        /// bounding that edge. For example, P1P2Segment with P1 (0,0,0) and P2 (3,4,0) shows 5. Any
        /// other code goes to TryGetArea. Returns true for every non-null mesh point, even when no
        /// label was produced.
        /// </summary>
        public static bool TryGetMeasure(IMeshPoint meshPoint, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            if (meshPoint == null)
            {
                return false;
            }

            if (meshPoint.Code == MeshPointCode.P0P1Segment && TryGetDistance(meshPoint.P0, meshPoint.P1, units, out displayLabel))
            {
                return true;
            }
            if (meshPoint.Code == MeshPointCode.P1P2Segment && TryGetDistance(meshPoint.P1, meshPoint.P2, units, out displayLabel))
            {
                return true;
            }
            if (meshPoint.Code == MeshPointCode.P0P2Segment && TryGetDistance(meshPoint.P0, meshPoint.P2, units, out displayLabel))
            {
                return true;
            }
            TryGetArea(meshPoint, units, out displayLabel);
            return true;
        }
        public static bool TryGetMeasure(IBlockEdge blockEdge, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            if (blockEdge == null)
            {
                return false;
            }

            displayLabel = FormatLength(blockEdge.Length, units);
            return true;
        }
        /// <summary>
        /// Only the Tri0Point and TriangleMidpoint codes give an area, taken from
        /// NominalMassProperties for the hit. Any other code leaves the label empty and returns
        /// false, a result TryGetMeasure(IMeshPoint) does not check.
        /// </summary>
        private static bool TryGetArea(IMeshPoint meshPoint, IUnits units, out string displayLabel)
        {
            double dArea = 0;
            displayLabel = string.Empty;
            if (meshPoint.Code == MeshPointCode.Tri0Point || meshPoint.Code == MeshPointCode.TriangleMidpoint)
            {
                dArea = NominalMassProperties.GetArea(meshPoint);
                displayLabel = FormatArea(dArea, units);
                return true;
            }

            return false;
        }
        /// <summary>
        /// Always succeeds. It returns bool only so callers can pass its result straight through
        /// from their own Try methods.
        /// </summary>
        private static bool TryGetDistance(Point3D p1, Point3D p2, IUnits units, out string displayLabel)
        {
            double dDistance = Point3D.GetDistanceOfTwoPoints(p1, p2);
            displayLabel = FormatDistance(dDistance, units);
            return true;
        }

        /// <summary>
        /// Shows the straight-line distance between the two segment points.
        /// </summary>
        public static bool TryGetMeasure(ISegmentPoint iNode1, ISegmentPoint iNode2, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            if (iNode1 == null || iNode2 == null)
            {
                return false;
            }

            TryGetDistance(iNode1.Point, iNode2.Point, units, out displayLabel);
            return true;
        }
        /// <summary>
        /// Projects the point onto the edge's curve. If the foot of the projection lies on the
        /// edge, the perpendicular distance is shown; otherwise the distance to the nearer endpoint
        /// is shown. For example, with edge (0,0,0)-(10,0,0) and point (15,3,0), the foot (15,0,0)
        /// is off the edge; the start is 15.30 away and the end 5.83, so 5.83 is shown.
        /// </summary>
        public static bool TryGetMeasure(ISegmentPoint point, INominalEdge nomEdge, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            if (point == null || nomEdge == null)
            {
                return false;
            }

            var ptOnLine = nomEdge.ProjectPoint(point.Point);
            if (nomEdge.ModelerEdge.ContainsPoint(ptOnLine))
            {
                return TryGetDistance(point.Point, ptOnLine, units, out displayLabel);
            }

            var dDist1 = Point3D.GetDistanceOfTwoPoints(nomEdge.ModelerEdge.StartPoint, point.Point);
            var dDist2 = Point3D.GetDistanceOfTwoPoints(nomEdge.ModelerEdge.EndPoint, point.Point);
            // When the two distances are equal, the start distance is taken; the shown value is
            // the same either way.
            if (dDist1 > dDist2)
            {
                displayLabel = FormatDistance(dDist2, units);
            }
            else
            {
                displayLabel = FormatDistance(dDist1, units);
            }
            return true;
        }
        /// <summary>
        /// Applies the same rule as the edge version, using the sketch curve's own projection,
        /// containment test and endpoints.
        /// </summary>
        public static bool TryGetMeasure(ISegmentPoint point, ISketchCurve skectCurve, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            if (point == null || skectCurve == null)
            {
                return false;
            }

            var ptOnLine = skectCurve.ProjectPoint(point.Point);
            if (skectCurve.ContainsPoint(ptOnLine))
            {
                return TryGetDistance(point.Point, ptOnLine, units, out displayLabel);
            }

            var dDist1 = Point3D.GetDistanceOfTwoPoints(skectCurve.StartPoint, point.Point);
            var dDist2 = Point3D.GetDistanceOfTwoPoints(skectCurve.EndPoint, point.Point);
            if (dDist1 > dDist2)
            {
                displayLabel = FormatDistance(dDist2, units);
            }
            else
            {
                displayLabel = FormatDistance(dDist1, units);
            }
            return true;
        }
        /// <summary>
        /// Shows the distance from the point to its projection as given by the face's ProjectPoint.
        /// </summary>
        public static bool TryGetMeasure(ISegmentPoint point, INominalFace nomFace, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            if (point == null || nomFace == null)
            {
                return false;
            }

            return TryGetDistance(point.Point, nomFace.ProjectPoint(point.Point), units, out displayLabel);
        }

        /// <summary>
        /// Tries three measures in order: the line-line angle or distance when both edges are
        /// lines, then the overload taking the two modeler edges, then the radius comparison for
        /// two radius geometries. The TryGetGeometry results are not checked; the casts to ILine
        /// and IHasRadiusGeometry decide which measure applies.
        /// </summary>
        public static bool TryGetMeasure(INominalEdge nomEdge1, INominalEdge nomEdge2, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            if (nomEdge1 == null || nomEdge2 == null)
            {
                return false;
            }

            IGeometry geometry1;
            nomEdge1.TryGetGeometry(out geometry1);
            IGeometry geometry2;
            nomEdge2.TryGetGeometry(out geometry2);
            // The supplement flag is computed before it is known whether both edges are lines.
            // ReturnSupplementaryAngle returns false for any pair it cannot judge.
            if (TryGetMeasure(geometry1 as ILine, geometry2 as ILine, units, ReturnSupplementaryAngle(nomEdge1, nomEdge2), out displayLabel))
            {
                return true;
            }

            if (TryGetMeasure(nomEdge1.ModelerEdge, nomEdge2.ModelerEdge, units, out displayLabel))
            {
                return true;
            }

            return TryGetMeasure(geometry1 as IHasRadiusGeometry, geometry2 as IHasRadiusGeometry, units, out displayLabel);
        }
        /// <summary>
        /// Uses the same three-step order as the edge pair, with the sketch curve's TrimmedCurve
        /// taking the place of a second modeler edge.
        /// </summary>
        public static bool TryGetMeasure(INominalEdge nomEdge, ISketchCurve sketchCurve, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            if (nomEdge == null || sketchCurve == null)
            {
                return false;
            }

            IGeometry geometry1;
            nomEdge.TryGetGeometry(out geometry1);
            IGeometry geometry2;
            sketchCurve.TryGetGeometry(out geometry2);
            if (TryGetMeasure(geometry1 as ILine, geometry2 as ILine, units, ReturnSupplementaryAngle(nomEdge, sketchCurve), out displayLabel))
            {
                return true;
            }

            if (TryGetMeasure(nomEdge.ModelerEdge, sketchCurve.TrimmedCurve, units, out displayLabel))
            {
                return true;
            }

            return TryGetMeasure(geometry1 as IHasRadiusGeometry, geometry2 as IHasRadiusGeometry, units, out displayLabel);
        }
        /// <summary>
        /// Uses the same three-step order again, comparing the two sketch curves' TrimmedCurve
        /// values in the middle step.
        /// </summary>
        public static bool TryGetMeasure(ISketchCurve sketchCurve1, ISketchCurve sketchCurve2, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            if (sketchCurve1 == null || sketchCurve2 == null)
            {
                return false;
            }

            IGeometry geometry1;
            sketchCurve1.TryGetGeometry(out geometry1);
            IGeometry geometry2;
            sketchCurve2.TryGetGeometry(out geometry2);
            if (TryGetMeasure(geometry1 as ILine, geometry2 as ILine, units, ReturnSupplementaryAngle(sketchCurve1, sketchCurve2), out displayLabel))
            {
                return true;
            }

            if (TryGetMeasure(sketchCurve1.TrimmedCurve, sketchCurve2.TrimmedCurve, units, out displayLabel))
            {
                return true;
            }

            return TryGetMeasure(geometry1 as IHasRadiusGeometry, geometry2 as IHasRadiusGeometry, units, out displayLabel);
        }
        /// <summary>
        /// Measures only a straight edge against a planar face. If the plane normal is
        /// perpendicular to the line, the line runs parallel to the plane, and the distance from
        /// the line's origin to the plane is shown. Otherwise the line-plane angle is π/2 minus the
        /// angle to the normal: a dot product of 0.5 gives 60° to the normal, so 30° is shown.
        /// </summary>
        public static bool TryGetMeasure(INominalEdge nomEdge, INominalFace nomFace, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            if (nomEdge == null || nomFace == null)
            {
                return false;
            }

            IGeometry geometry1;
            nomEdge.TryGetGeometry(out geometry1);
            IGeometry geometry2;
            nomFace.TryGetGeometry(out geometry2);
            ILine line = geometry1 as ILine;
            IPlane plane = geometry2 as IPlane;
            if (line != null && plane != null)
            {
                if (plane.Direction.IsPerpendicularTo(line.Direction))
                {
                    return TryGetDistance(line.Origin, plane.ProjectPoint(line.Origin).Point, units, out displayLabel);
                }
                displayLabel = FormatAngle(Math.PI / 2 - Math.Acos(Vector.Dot(plane.Direction, line.Direction)), units);
                return true;
            }

            return false;
        }
        /// <summary>
        /// Applies the same line-plane rule as the edge-face overload, taking the line from the
        /// sketch curve.
        /// </summary>
        public static bool TryGetMeasure(ISketchCurve sketchCurve, INominalFace nomFace, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            if (sketchCurve == null || nomFace == null)
            {
                return false;
            }

            IGeometry geometry1;
            sketchCurve.TryGetGeometry(out geometry1);
            IGeometry geometry2;
            nomFace.TryGetGeometry(out geometry2);
            ILine line = geometry1 as ILine;
            IPlane plane = geometry2 as IPlane;
            if (line != null && plane != null)
            {
                if (plane.Direction.IsPerpendicularTo(line.Direction))
                {
                    return TryGetDistance(line.Origin, plane.ProjectPoint(line.Origin).Point, units, out displayLabel);
                }
                displayLabel = FormatAngle(Math.PI / 2 - Math.Acos(Vector.Dot(plane.Direction, line.Direction)), units);
                return true;
            }

            return false;
        }
        /// <summary>
        /// Plane pairs are tried first, passing each face's IsReversed flag so the angle follows
        /// the face orientation; cylinder pairs are tried second. Any other face kind gives false.
        /// </summary>
        public static bool TryGetMeasure(INominalFace nomFace1, INominalFace nomFace2, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            if (nomFace1 == null || nomFace2 == null)
            {
                return false;
            }

            IGeometry geometry1;
            nomFace1.TryGetGeometry(out geometry1);
            IGeometry geometry2;
            nomFace2.TryGetGeometry(out geometry2);
            if (TryGetMeasure(geometry1 as IPlane, nomFace1.IsReversed, geometry2 as IPlane, nomFace2.IsReversed, units, out displayLabel))
            {
                return true;
            }

            if (TryGetMeasure(geometry1 as ICylinder, geometry2 as ICylinder, units, out displayLabel))
            {
                return true;
            }
            return false;
        }
        public static bool TryGetMeasure(ILine iLine1, ILine iLine2, IUnits units, bool returnSupplementaryAngle, out string displayLabel)
        {
            displayLabel = string.Empty;
            if (iLine1 == null || iLine2 == null)
            {
                return false;
            }

            if (Line.Coincident(iLine1, iLine2))
            {
                return false;
            }

            if (iLine1.Direction.IsParallelTo(iLine2.Direction))
            {
                return TryGetDistance(iLine1.Origin, iLine2.ProjectPoint(iLine1.Origin).Point, units, out displayLabel);
            }

            var angle = AngleHelper.Acos(Vector.Dot(iLine1.Direction, iLine2.Direction));
            if (returnSupplementaryAngle)
            {
                angle = Math.PI - angle;
            }
            displayLabel = FormatAngle(angle, units);
            return true;
        }

        public static bool TryGetMeasure(IDatumLine iLine1, IDatumLine iLine2, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            if (iLine1 == null || iLine2 == null)
            {
                return false;
            }

            ILine line1 = iLine1.Line;
            ILine line2 = iLine2.Line;
            if (line1.Direction.IsParallelTo(iLine2.Line.Direction))
            {
                var point1 = line1.Origin;
                Point3D point2 = line2.ProjectPoint(point1).Point;
                return TryGetDistance(point1, point2, units, out displayLabel);
            }
            else
            {
                displayLabel = FormatAngle(Math.Acos(Vector.Dot(line1.Direction, line2.Direction)), units);
                return true;
            }
        }
        /// <summary>
        /// Equivalent datum planes give false. Parallel planes show the distance from plane 1's
        /// origin to its projection on plane 2. Otherwise the result is π minus the angle between
        /// the normals, so normals 60° apart show 120°.
        /// </summary>
        public static bool TryGetMeasure(IDatum iDatum1, IDatum iDatum2, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            if (iDatum1 == null || iDatum2 == null)
            {
                return false;
            }

            IPlane plane1 = iDatum1.Plane;
            IPlane plane2 = iDatum2.Plane;
            if (Plane.Equivalent(plane1, plane2))
            {
                return false;
            }

            if (plane1.Direction.IsParallelTo(plane2.Direction))
            {
                Point3D point1 = plane1.Origin;
                ISurfaceEvaluation eval = plane2.ProjectPoint(point1);
                return TryGetDistance(point1, eval.Point, units, out displayLabel);
            }
            else
            {
                displayLabel = FormatAngle(Math.PI - Math.Acos(Vector.Dot(plane1.Direction, plane2.Direction)), units);
                return true;
            }
        }
        /// <summary>
        /// Geometries with the same origin show the difference of radii as an offset; for example,
        /// radii 5 and 3 give 2. Otherwise the distance between the two origins is shown. Both
        /// wrapped geometries are expected to expose an origin.
        /// </summary>
        public static bool TryGetMeasure(IHasRadiusGeometry radiusGeom1, IHasRadiusGeometry radiusGeom2, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            if (radiusGeom1 == null || radiusGeom2 == null)
            {
                return false;
            }

            IHasOriginGeometry circle1 = radiusGeom1.Geometry as IHasOriginGeometry;
            IHasOriginGeometry circle2 = radiusGeom2.Geometry as IHasOriginGeometry;
            if (circle1.Origin == circle2.Origin)
            {
                displayLabel = FormatOffset(Math.Abs(radiusGeom1.Radius - radiusGeom2.Radius), units);
                return true;
            }
            else
            {
                return TryGetDistance(circle1.Origin, circle2.Origin, units, out displayLabel);
            }
        }
        /// <summary>
        /// Measures the angle at a shared endpoint. The four endpoint pairings are checked in
        /// order, and each branch takes both curves' tangents at the shared end through
        /// StartTangentOut or EndTangentOut; for example, a dot product of 0 gives 90°. Curves
        /// sharing no endpoint give false.
        /// </summary>
        public static bool TryGetMeasure(ITrimmedCurve iCurve1, ITrimmedCurve iCurve2, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            if (iCurve1 == null || iCurve2 == null)
            {
                return false;
            }

            Direction direction1, direction2;
            if (iCurve1.StartPoint == iCurve2.StartPoint)
            {
                direction1 = TrimmedCurve.StartTangentOut(iCurve1);
                direction2 = TrimmedCurve.StartTangentOut(iCurve2);
            }
            else if (iCurve1.StartPoint == iCurve2.EndPoint)
            {
                direction1 = TrimmedCurve.StartTangentOut(iCurve1);
                direction2 = TrimmedCurve.EndTangentOut(iCurve2);
            }
            else if (iCurve1.EndPoint == iCurve2.StartPoint)
            {
                direction1 = TrimmedCurve.EndTangentOut(iCurve1);
                direction2 = TrimmedCurve.StartTangentOut(iCurve2);
            }
            else if (iCurve1.EndPoint == iCurve2.EndPoint)
            {
                direction1 = TrimmedCurve.EndTangentOut(iCurve1);
                direction2 = TrimmedCurve.EndTangentOut(iCurve2);
            }
            else
            {
                return false;
            }

            displayLabel = FormatAngle(Math.Acos(Vector.Dot(direction1, direction2)), units);
            return true;
        }
        /// <summary>
        /// Applies the same line-plane rule as the face overloads: a line parallel to the plane
        /// gives the origin-to-plane distance; otherwise the result is π/2 minus the angle to the
        /// normal.
        /// </summary>
        public static bool TryGetMeasure(ILine iLine, IPlane iPlane, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            if (iLine == null || iPlane == null)
            {
                return false;
            }

            if (iPlane.Direction.IsPerpendicularTo(iLine.Direction))
            {
                return TryGetDistance(iLine.Origin, iPlane.ProjectPoint(iLine.Origin).Point, units, out displayLabel);
            }
            displayLabel = FormatAngle(Math.PI / 2 - Math.Acos(Vector.Dot(iPlane.Direction, iLine.Direction)), units);
            return true;
        }
        /// <summary>
        /// Coaxial cylinders show the difference of radii as an offset, and parallel axes show the
        /// distance between the axes. For axes that are neither, it returns true with an empty
        /// label, which ends the face-pair search without text.
        /// </summary>
        public static bool TryGetMeasure(ICylinder cylinder1, ICylinder cylinder2, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            if (cylinder1 == null || cylinder2 == null)
            {
                return false;
            }

            ILine line1 = cylinder1.Axis;
            ILine line2 = cylinder2.Axis;
            if (Line.Coincident(line1, line2))
            {
                displayLabel = FormatOffset(Math.Abs(cylinder1.Radius - cylinder2.Radius), units);
                return true;
            }
            else
            {
                if (line1.Direction.IsParallelTo(line2.Direction))
                {
                    return TryGetDistance(line1.Origin, line2.ProjectPoint(line1.Origin).Point, units, out displayLabel);
                }

                return true;
            }
        }
        /// <summary>
        /// Normals of faces marked reversed are flipped, with null counting as not reversed. The
        /// result is π minus the angle between the oriented normals, so normals 90° apart show 90°
        /// and normals 60° apart show 120°.
        /// </summary>
        public static bool TryGetMeasure(IPlane iPlane1, bool? isFirstFaceReversed, IPlane iPlane2, bool? isSecondFaceReversed, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            if (iPlane1 == null || iPlane2 == null)
            {
                return false;
            }

            if (Plane.Equivalent(iPlane1, iPlane2))
            {
                return false;
            }

            if (iPlane1.Direction.IsParallelTo(iPlane2.Direction))
            {
                return TryGetDistance(iPlane1.Origin, iPlane2.ProjectPoint(iPlane1.Origin).Point, units, out displayLabel);
            }
            var dir1 = isFirstFaceReversed.HasValue && isFirstFaceReversed.Value ? -iPlane1.Direction : iPlane1.Direction;
            var dir2 = isSecondFaceReversed.HasValue && isSecondFaceReversed.Value ? -iPlane2.Direction : iPlane2.Direction;

            displayLabel = FormatAngle(Math.PI - AngleHelper.GetAngle(dir1, dir2), units);
            return true;
        }

        /// <summary>
        /// Shows the distance between the two vertex positions.
        /// </summary>
        public static bool TryGetMeasure(IBlockVertex blkVertex1, IBlockVertex blkVertex2, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            if (blkVertex1 == null || blkVertex2 == null)
            {
                return false;
            }

            TryGetDistance(blkVertex1.Position, blkVertex2.Position, units, out displayLabel);
            return true;
        }
        /// <summary>
        /// Each polyline needs at least two points to give a direction. Directions start at the
        /// shared vertex and point into each edge: from point 0 toward point 1 at a start vertex,
        /// and from the last point toward the one before it at an end vertex. For example, when
        /// edge 1 ends where edge 2 starts, edge 1 uses [len1-1] to [len1-2] and edge 2 uses [0] to
        /// [1].
        /// </summary>
        public static bool TryGetMeasure(IBlockEdge blkEdge1, IBlockEdge blkEdge2, IUnits units, out string displayLabel)
        {
            displayLabel = string.Empty;
            if (blkEdge1 == null || blkEdge2 == null)
            {
                return false;
            }

            Direction direction1, direction2;
            var len1 = blkEdge1.EdgePolyline.Length;
            var len2 = blkEdge2.EdgePolyline.Length;
            if (len1 < 2 || len2 < 2)
            {
                return false;
            }

            if (blkEdge1.StartVertex == blkEdge2.StartVertex)
            {
                direction1 = new Direction(blkEdge1.EdgePolyline[0], blkEdge1.EdgePolyline[1]);
                direction2 = new Direction(blkEdge2.EdgePolyline[0], blkEdge2.EdgePolyline[1]);
            }
            else if (blkEdge1.StartVertex == blkEdge2.EndVertex)
            {
                direction1 = new Direction(blkEdge1.EdgePolyline[0], blkEdge1.EdgePolyline[1]);
                direction2 = new Direction(blkEdge2.EdgePolyline[len2 -1], blkEdge2.EdgePolyline[len2 - 2]);
            }
            else if (blkEdge1.EndVertex == blkEdge2.StartVertex)
            {
                direction1 = new Direction(blkEdge1.EdgePolyline[len1 -1], blkEdge1.EdgePolyline[len1 - 2]);
                direction2 = new Direction(blkEdge2.EdgePolyline[0], blkEdge2.EdgePolyline[1]);
            }
            else if (blkEdge1.EndVertex == blkEdge2.EndVertex)
            {
                direction1 = new Direction(blkEdge1.EdgePolyline[len1 - 1], blkEdge1.EdgePolyline[len1 - 2]);
                direction2 = new Direction(blkEdge2.EdgePolyline[len2 - 1], blkEdge2.EdgePolyline[len2 - 2]);
            }
            else
            {
                // With no shared vertex, both start directions are used, and edge 2's direction is
                // reversed when the two point apart, so the angle stays at or below 90°. For
                // example, a dot product of -0.5 becomes 0.5, giving 60° instead of 120°.
                direction1 = new Direction(blkEdge1.EdgePolyline[0], blkEdge1.EdgePolyline[1]);
                direction2 = new Direction(blkEdge2.EdgePolyline[0], blkEdge2.EdgePolyline[1]);

                if (Vector.Dot(direction1, direction2) < 0)
                {
                    direction2 = -direction2;
                }
            }

            // A zero direction gives no measure, so the parallel test and Acos below are only
            // reached with non-zero directions.
            if (direction1.IsZero || direction2.IsZero)
            {
                return false;
            }

            // Parallel edges show the distance from edge 1's start vertex to its projection on
            // edge 2.
            if (direction1.IsParallelTo(direction2))
            {
                return TryGetDistance(blkEdge1.StartVertex.Position, blkEdge2.ProjectPoint(blkEdge1.StartVertex.Position, -1), units, out displayLabel);
            }

            displayLabel = FormatAngle(Math.Acos(Vector.Dot(direction1, direction2)), units);
            return true;
        }        
    }
}
