/*
 * Builds linear dimension geometry between two references that lie in a plane. The public entry
 * point classifies each bounded spatial as a point, line, circle or ellipse and rejects pairs that
 * have nothing to measure. It then picks a measurement direction and reduces every reference that
 * is not a line or point to a single point curve (a center, or an extreme point chosen by its
 * resolution instruction) in resolvedTrimmedCurves. The resulting pair goes either to a
 * point–point builder or to CreatePlanarLinearDimensionGeometry, which places an extension line
 * through each curve and optionally clips it to its annotation view through
 * TrimPlanarLinearDimensionGeometry. Several rules change with createdInVersion at v40 and v212,
 * and the creation paths report failure as InvalidDimensionData.Instance.
 */
using System;
using System.Diagnostics;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using static OblaLio.UserInterface.Session;

namespace OblaLio
{
    public partial class DimensionCreationHelper
    {
        #region CreatePlanarLinearDirectedDimensionGeometry              

        /// <param name="view0">View containing boundedSpatials[0].</param>
        /// <param name="view1">View containing boundedSpatials[1].</param>
        /// <param name="horizontal">Null implies any direction.  True to measure along plane.DirX, or false for plane.DirY.</param>
        /// <param name="optionalMeasurementDir">Optional - only used when horizontal is null.</param>
        public static ILinearDimensionGeometry CreateGeneralPlanarLinearDimensionGeometry(IAnnotationView view0, IAnnotationView view1,
                                                                                          bool trimFirstReference, bool trimSecondReference,
                                                                                          IDerivedBoundedGeometry derivedTrimCurve0, IDerivedBoundedGeometry derivedTrimCurve1,
                                                                                          IBoundedSpatial[] boundedSpatials, IPlane plane,
                                                                                          bool? horizontal, Direction? optionalMeasurementDir,
                                                                                          IEvalContext context, BuildVersion.MajorReleaseVersions createdInVersion,
                                                                                          bool bit1, bool bit2,
                                                                                          out ITrimmedCurve[] resolvedTrimmedCurves)
        {
            // Set before the first early return, so every invalid return that happens before the
            // two-slot array is allocated leaves the out array empty rather than unassigned.
            resolvedTrimmedCurves = Collections.EmptyArray<ITrimmedCurve>.Default;
            if (boundedSpatials.Length < 2)
                return InvalidDimensionData.Instance;
            // Casting to object makes these reference comparisons, so any overloaded == on the
            // implementing types is bypassed.
            if ((object)boundedSpatials[0] == null || (object)boundedSpatials[1] == null)
                return InvalidDimensionData.Instance;

            // A spatial that is not a trimmed curve leaves its curve variable null, so none of its
            // kind flags get set; it can then pass only with a resolution instruction and is
            // handled by the extreme-point search further down.
            var curve0 = boundedSpatials[0] as ITrimmedCurve;
            var curve1 = boundedSpatials[1] as ITrimmedCurve;

            // A requested horizontal or vertical axis seeds the direction from the plane axes; a
            // line reference below overwrites it.
            Direction? measurementDir = null;
            if (horizontal.HasValue)
                measurementDir = horizontal.Value ? plane.DirX : plane.DirY;


            // For documents created at v212 or later, a line stays a line even when it has zero
            // length, and only true point curves count as points; older documents treat a
            // zero-length line as a point.
            bool isPmiPresityled = createdInVersion >= BuildVersion.MajorReleaseVersions.v212;

            bool isPoint0 = false;
            bool isPoint1 = false;
            bool curve0Line = false;
            bool curve1Line = false;
            bool curve0Circle = false;
            bool curve1Circle = false;
            bool curve0Arc = false;
            bool curve1Arc = false;
            ICircle circle0 = null;
            ICircle circle1 = null;
            IEllipse arc0 = null;
            IEllipse arc1 = null;
            ILine line0 = null;
            ILine line1 = null;

            if (curve0 != null)
            {
                // The circle test comes first, and the ellipse test runs only for non-circles, so
                // a circle never also sets curve0Arc.
                circle0 = curve0.GetGeometry<ICircle>();
                curve0Circle = circle0 != null;
                if (!curve0Circle)
                {
                    arc0 = curve0.GetGeometry<IEllipse>();
                    curve0Arc = arc0 != null;
                }
                if (!curve0Circle && curve0.IsGeometry<ILine>())
                {
                    // Before v212 a line whose start equals its end is not kept as a line here;
                    // the point detection below picks it up instead.
                    if (isPmiPresityled || curve0.StartPoint != curve0.EndPoint)
                    {
                        line0 = curve0.GetGeometry<ILine>();
                        curve0Line = true;
                    }
                }
            }
            if (curve1 != null)
            {
                // Same classification as for the first reference.
                circle1 = curve1.GetGeometry<ICircle>();
                curve1Circle = circle1 != null;
                if (!curve1Circle)
                {
                    arc1 = curve1.GetGeometry<IEllipse>();
                    curve1Arc = arc1 != null;
                }

                if (!curve1Circle && curve1.IsGeometry<ILine>())
                {
                    if (isPmiPresityled || curve1.StartPoint != curve1.EndPoint)
                    {
                        line1 = curve1.GetGeometry<ILine>();
                        curve1Line = true;
                    }
                }
            }

            // Two line references are only accepted when parallel, because the distance between
            // them is measured across their shared direction.
            if (curve0Line && curve1Line)
            {
                var dir = line0.Direction;
                if (!dir.IsParallelTo(line1.Direction))
                    return InvalidDimensionData.Instance;
            }

            // Two coincident circles of equal radius give no distance to measure.
            if (curve0Circle && curve1Circle
                && Accuracy.EqualLengths(circle0.Radius, circle1.Radius)
                && circle0.Origin == circle1.Origin)
            {
                return InvalidDimensionData.Instance;
            }

            // Point detection follows the same version rule as the line test above, so a
            // zero-length line is a point only in pre-v212 documents.
            if (isPmiPresityled)
            {
                if (curve0 != null)
                    isPoint0 = curve0.IsGeometry<IPointCurve>();
                if (curve1 != null)
                    isPoint1 = curve1.IsGeometry<IPointCurve>();
            }
            else
            {
                if (curve0 != null)
                {
                    isPoint0 = (curve0.IsGeometry<ILine>() && (curve0.StartPoint == curve0.EndPoint))
                               || curve0.IsGeometry<IPointCurve>();
                }
                if (curve1 != null)
                {
                    isPoint1 = (curve1.IsGeometry<ILine>() && (curve1.StartPoint == curve1.EndPoint))
                               || curve1.IsGeometry<IPointCurve>();
                }
            }

            // Two points at the same location have zero distance.
            if (isPoint0 && isPoint1 && curve0.StartPoint == curve1.StartPoint)
            {
                return InvalidDimensionData.Instance;
            }

            // With a line reference, measurement runs perpendicular to it inside the plane, taken
            // as a cross product with the plane normal; bit1 swaps the operands and so flips the
            // sign. Example: line along plane X with normal Z gives X × Z = −Y when bit1 is false
            // and +Y when it is true. The first line wins, and a second line can only be parallel
            // to it here.
            if (curve0Line)
            {
                if (!bit1)
                    measurementDir = Vector.Cross(line0.Direction, plane.DirZ).Direction;
                else
                    measurementDir = Vector.Cross(plane.DirZ, line0.Direction).Direction;
                // A zero result means the line is parallel to the plane normal, so no in-plane
                // perpendicular exists.
                if (measurementDir.Value.IsZero)
                    return InvalidDimensionData.Instance;
            }
            else if (curve1Line)
            {
                // Same rule for the second reference, with bit2 choosing the sign.
                if (!bit2)
                    measurementDir = Vector.Cross(line1.Direction, plane.DirZ).Direction;
                else
                    measurementDir = Vector.Cross(plane.DirZ, line1.Direction).Direction;
                if (measurementDir.Value.IsZero)
                    return InvalidDimensionData.Instance;
            }

            // A point sitting at a circle's center gives no direction between the two positions,
            // so the pair is only usable when a direction was already fixed.
            if (isPoint0 && curve1Circle && curve0.StartPoint == circle1.Origin && measurementDir == null)
                return InvalidDimensionData.Instance;

            if (curve0Circle && isPoint1 && circle0.Origin == curve1.StartPoint && measurementDir == null)
                return InvalidDimensionData.Instance;


            // The resolution instruction says how a reference that is neither line nor point
            // becomes one point: its projected center, or its maximum or minimum extreme. A null
            // resolvable makes the HasValue test false, so such references are rejected.
            var resolvable0 = derivedTrimCurve0 as IHasResolutionInstruction;
            var resolvable1 = derivedTrimCurve1 as IHasResolutionInstruction;

            if (!curve0Line && !isPoint0 && (!(resolvable0?.ResolutionInstruction).HasValue))
                return InvalidDimensionData.Instance;
            if (!curve1Line && !isPoint1 && (!(resolvable1?.ResolutionInstruction).HasValue))
                return InvalidDimensionData.Instance;

            // Lines and points pass through unchanged; the other slots stay null until filled
            // below.
            resolvedTrimmedCurves = new ITrimmedCurve[2];
            if (isPoint0)
                resolvedTrimmedCurves[0] = curve0;
            if (isPoint1)
                resolvedTrimmedCurves[1] = curve1;

            if (curve0Line)
                resolvedTrimmedCurves[0] = curve0;
            if (curve1Line)
                resolvedTrimmedCurves[1] = curve1;

            // These representative positions (circle or ellipse origin, or the point itself) are
            // used only to derive a measurement direction and, in super-sketch mode, a reference
            // orientation.
            Point3D? point0 = null;
            Point3D? point1 = null;

            if (curve0Circle)
                point0 = circle0.Origin;
            if (curve0Arc)
                point0 = arc0.Origin;
            if (isPoint0)
                point0 = curve0.StartPoint;

            if (curve1Circle)
                point1 = circle1.Origin;
            if (curve1Arc)
                point1 = arc1.Origin;
            if (isPoint1)
                point1 = curve1.StartPoint;

            // In super-sketch mode, when every determinant of both derived curves is a curve proxy
            // or has one as parent, and the pair is not two lines, the representative points are
            // replaced by the closest points between the untrimmed underlying curves. Closest
            // points nearer than LengthAccuracy leave the original points in place.
            if (OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.IsSuperSketching(null)
                && derivedTrimCurve0.Determinants(context).All(p => p is IHasCurveProxy || p.Parent is IHasCurveProxy)
                && derivedTrimCurve1.Determinants(context).All(p => p is IHasCurveProxy || p.Parent is IHasCurveProxy)
                && !(curve0Line && curve1Line))
            {
                ITrimmedCurve tc0 = TrimmedCurve.Create(curve0.Curve);
                ITrimmedCurve tc1 = TrimmedCurve.Create(curve1.Curve);

                if (DefaultModeler.Modeler.ClosestPointsOfTwoCurves(tc0, tc1,
                        out var cce0, out var cce1)
                    && Point3D.GetDistanceOfTwoPoints(cce0.Point, cce1.Point) > Accuracy.LengthAccuracy)
                {
                    // The old point0-to-point1 direction is kept so the new pair can be oriented
                    // the same way; when a position is missing it is zero, the dot product below
                    // is zero, and no swap happens.
                    Direction oldDir = point0.HasValue && point1.HasValue ? (point0.Value - point1.Value).Direction
                                           : Direction.Zero;
                    point0 = cce0.Point;
                    point1 = cce1.Point;
                    Direction dir = (point0.Value - point1.Value).Direction;

                    // A negative dot means the closest-point pair runs opposite to the old pair,
                    // so the two are swapped. Example: old direction +X, new direction −X, dot −1,
                    // swap.
                    if (Vector.Dot(oldDir, dir) < 0)
                    {
                        point0 = cce1.Point;
                        point1 = cce0.Point;
                    }
                } 
            }
            
            // Without a requested axis or a line, the direction runs from point1 toward point0; if
            // either position is missing there is nothing to measure.
            if (measurementDir == null)
            {
                if (point0.HasValue && point1.HasValue)
                    measurementDir = (point0.Value - point1.Value).Direction;
                else
                    return InvalidDimensionData.Instance;
            }

            bool trimFirstEndPoint = false;
            bool trimSecondEndPoint = false;
            Point3D projectedMax0 = Point3D.Origin;
            Point3D projectedMin0 = Point3D.Origin;
            Point3D projectedMax1 = Point3D.Origin;
            Point3D projectedMin1 = Point3D.Origin;
            // A frame for the extreme-point search: the measurement direction, its in-plane
            // perpendicular, and a third axis from their cross product. The search runs once with
            // dirPerp1 and once with its negation to fill the max and min results.
            Direction dirPerp1 = measurementDir.Value;
            Direction dirPerp2 = Direction.Cross(measurementDir.Value, plane.DirZ);
            Direction dirPerp3 = Direction.Cross(dirPerp2, dirPerp1);

            // Generic references (ellipses, non-curve spatials, other curves): an ellipse asked
            // for the projected result collapses to its center point. Otherwise both extremes are
            // found, projected onto the plane, and one is picked later through trimFirstEndPoint.
            if (!curve0Circle && !curve0Line && !isPoint0)
            {
                if (curve0Arc
                    && resolvable0?.ResolutionInstruction == ResolutionInstruction.UseProjectedResult)
                {
                    resolvedTrimmedCurves[0]
                        = TrimmedCurve.Create((ICurve)new PointGeometryCurve(arc0.Origin));
                }
                else
                {
                    if (!BoundedSpatialHelper.TryGetExtremePoint(boundedSpatials[0], dirPerp1, dirPerp2, dirPerp3, out projectedMax0))
                    {
                        return InvalidDimensionData.Instance;
                    }
                    if (!BoundedSpatialHelper.TryGetExtremePoint(boundedSpatials[0], -dirPerp1, dirPerp2, dirPerp3, out projectedMin0))
                    {
                        return InvalidDimensionData.Instance;
                    }
                    projectedMax0 = plane.ProjectPoint(projectedMax0).Point;
                    projectedMin0 = plane.ProjectPoint(projectedMin0).Point;
                    trimFirstEndPoint = true;
                }
            }
            else if (curve0Circle)
            {
                // For circles the extremes follow directly from origin ± radius along the
                // measurement direction, with no plane projection. Example: origin (0,0,0), radius
                // 2, direction +X gives max (2,0,0) and min (−2,0,0).
                if (resolvable0?.ResolutionInstruction == ResolutionInstruction.UseProjectedResult)
                {
                    resolvedTrimmedCurves[0]
                        = TrimmedCurve.Create((ICurve)new PointGeometryCurve(circle0.Origin));
                }
                else
                {
                    projectedMax0 = circle0.Origin + measurementDir.Value * circle0.Radius;
                    projectedMin0 = circle0.Origin - measurementDir.Value * circle0.Radius;
                    trimFirstEndPoint = true;
                }
            }
            else
            {
                // Only lines and points reach here, and their slots were assigned above.
                Debug.Assert(curve0Line || isPoint0);
            }

            // Same resolution for the second reference.
            if (!curve1Circle && !curve1Line && !isPoint1)
            {
                if (curve1Arc
                    && resolvable1?.ResolutionInstruction == ResolutionInstruction.UseProjectedResult)
                {
                    resolvedTrimmedCurves[1]
                        = TrimmedCurve.Create((ICurve)new PointGeometryCurve(arc1.Origin));
                }
                else
                {
                    if (!BoundedSpatialHelper.TryGetExtremePoint(boundedSpatials[1], dirPerp1, dirPerp2, dirPerp3, out projectedMax1))
                    {
                        return InvalidDimensionData.Instance;
                    }
                    if (!BoundedSpatialHelper.TryGetExtremePoint(boundedSpatials[1], -dirPerp1, dirPerp2, dirPerp3, out projectedMin1))
                    {
                        return InvalidDimensionData.Instance;
                    }
                    projectedMax1 = plane.ProjectPoint(projectedMax1).Point;
                    projectedMin1 = plane.ProjectPoint(projectedMin1).Point;
                    trimSecondEndPoint = true;
                }
            }
            else if (curve1Circle)
            {
                if (resolvable1?.ResolutionInstruction == ResolutionInstruction.UseProjectedResult)
                {
                    resolvedTrimmedCurves[1]
                        = TrimmedCurve.Create((ICurve)new PointGeometryCurve(circle1.Origin));
                }
                else
                {
                    projectedMax1 = circle1.Origin + measurementDir.Value * circle1.Radius;
                    projectedMin1 = circle1.Origin - measurementDir.Value * circle1.Radius;
                    trimSecondEndPoint = true;
                }
            }
            else
            {
                // Only lines and points reach here, and their slots were assigned above.
                Debug.Assert(curve1Line || isPoint1);
            }

            // UseMaximum selects the maximum extreme; any other instruction, including
            // UseProjectedResult on a non-ellipse generic reference, takes the minimum.
            if (trimFirstEndPoint)
            {
                Point3D? point
                    = resolvable0?.ResolutionInstruction == ResolutionInstruction.UseMaximum ? projectedMax0 : projectedMin0;
                resolvedTrimmedCurves[0] = TrimmedCurve.Create((ICurve)new PointGeometryCurve(point.Value));
            }
            if (trimSecondEndPoint)
            {
                Point3D? point
                    = resolvable1?.ResolutionInstruction == ResolutionInstruction.UseMaximum ? projectedMax1 : projectedMin1;
                resolvedTrimmedCurves[1] = TrimmedCurve.Create((ICurve)new PointGeometryCurve(point.Value));
            }

            // Both slots must hold a curve before any geometry is built.
            if (resolvedTrimmedCurves[0] == null || resolvedTrimmedCurves[1] == null)
                return InvalidDimensionData.Instance;

            // With a fixed axis, measurement runs along that plane axis and the dimension
            // direction is the other axis.
            if (horizontal.HasValue)
            {
                bool isPointCurve0 = resolvedTrimmedCurves[0].IsGeometry<IPointCurve>();
                bool isPointCurve1 = resolvedTrimmedCurves[1].IsGeometry<IPointCurve>();
                bool isLine0 = resolvedTrimmedCurves[0].IsGeometry<ILine>();
                bool isLine1 = resolvedTrimmedCurves[1].IsGeometry<ILine>();

                Direction measureDir;
                Direction dimensionDir;
                if (horizontal.Value)
                {
                    measureDir = plane.DirX;
                    dimensionDir = plane.DirY;
                }
                else
                {
                    measureDir = plane.DirY;
                    dimensionDir = plane.DirX;
                }

                // Falls back to a point–point dimension between start points when both are point
                // curves, or when either slot is neither a point curve nor a line.
                if ((isPointCurve0 && isPointCurve1) || (!isPointCurve0 && !isLine0) || (!isPointCurve1 && !isLine1))
                {
                    return CreatePointPointLinearDirectedDimensionGeometry(resolvedTrimmedCurves[0].StartPoint,
                                                                            resolvedTrimmedCurves[1].StartPoint,
                                                                            measureDir,
                                                                            dimensionDir);
                }
                Direction dir;

                // Lines are aligned with the measure axis for documents before v40, and with the
                // dimension axis from v40 on.
                if (createdInVersion < BuildVersion.MajorReleaseVersions.v40)
                {
                    dir = measureDir;
                }
                else
                {
                    dir = dimensionDir;
                }

                // Any line pointing against the chosen axis is reversed. Example: after v40 with
                // horizontal true, a line running along −DirY is flipped to run along +DirY.
                for (int i = 0; i < resolvedTrimmedCurves.Length; ++i)
                {
                    var line = resolvedTrimmedCurves[i].GetCurve<ILine>();
                    if ((object)line != null)
                    {
                        if (Vector.Dot(line.Direction, dir) < 0)
                            resolvedTrimmedCurves[i] = TrimmedCurve.ReverseTrimmedCurve(resolvedTrimmedCurves[i]);
                    }
                }

                return CreatePlanarLinearDimensionGeometry(view0, view1, trimFirstReference, trimSecondReference,
                                                           resolvedTrimmedCurves, plane, measureDir,
                                                           createdInVersion);
            }
            else
            {
                // In the free-direction case the caller's optional direction is passed on, and it
                // may be null.
                return CreatePlanarLinearDimensionGeometry(view0, view1, trimFirstReference, trimSecondReference,
                                                           resolvedTrimmedCurves, plane, optionalMeasurementDir,
                                                           createdInVersion);
            }

        }


        /// <summary>
        /// Builds the geometry from two trimmed curves. Two points go to a point–point builder.
        /// Otherwise each curve's start-to-end chord gives its direction, the longer chord sets the
        /// extension-line direction, and each curve must lie along its extension line through its
        /// midpoint. The lines are then trimmed to their views.
        /// </summary>
        private static ILinearDimensionGeometry CreatePlanarLinearDimensionGeometry(IAnnotationView view0, IAnnotationView view1,
                                                                                    bool trimFirstReference, bool trimSecondReference,
                                                                                    ITrimmedCurve[] trimCurves, IPlane plane,
                                                                                    Direction? optionalMeasurementDir, 
                                                                                    BuildVersion.MajorReleaseVersions createdInVersion)
        {
            if (trimCurves == null || trimCurves.Length < 2)
                return InvalidDimensionData.Instance;

            // Before v212 a point means a zero-length curve; from v212 on, only point curves count
            // as points.
            bool isPoint0 = trimCurves[0].StartPoint == trimCurves[0].EndPoint;
            bool isPoint1 = trimCurves[1].StartPoint == trimCurves[1].EndPoint;

            bool isPmiPresityled = createdInVersion >= BuildVersion.MajorReleaseVersions.v212;
            if (isPmiPresityled)
            {
                isPoint0 = trimCurves[0].IsGeometry<IPointCurve>();
                isPoint1 = trimCurves[1].IsGeometry<IPointCurve>();
            }

            if (trimCurves[0] == null || trimCurves[1] == null)
                return InvalidDimensionData.Instance;

            if (isPoint0 && isPoint1)
            {
                // With a caller direction, the point–point result uses that direction and its
                // cross product with the plane normal; without one, the direction comes from the
                // points.
                if (optionalMeasurementDir != null)
                {
                    return CreatePointPointLinearDirectedDimensionGeometry(trimCurves[0].StartPoint,
                                                                           trimCurves[1].StartPoint,
                                                                           optionalMeasurementDir.Value,
                                                                           Direction.Cross(plane.DirZ, optionalMeasurementDir.Value));
                }
                else
                {
                    return CreatePointPointLinearDimensionGeometry(trimCurves[0].StartPoint,
                                                                   trimCurves[1].StartPoint,
                                                                   plane);
                }
            }

            // Chords are zero for points. For v212 and later, a zero-length line falls back to its
            // line direction.
            var diffVectors = new[] { trimCurves[0].EndPoint - trimCurves[0].StartPoint, trimCurves[1].EndPoint - trimCurves[1].StartPoint };
            var diffDirs = new[] { diffVectors[0].Direction, diffVectors[1].Direction };
            if (isPmiPresityled)
            {
                ILine line0 = trimCurves[0].GetGeometry<ILine>();
                ILine line1 = trimCurves[1].GetGeometry<ILine>();
                if (line0 != null)
                {
                    if (diffVectors[0].Direction.IsZero)
                    {
                        diffVectors[0] = line0.Direction.UnitVector;
                        diffDirs[0] = diffVectors[0].Direction;
                    }
                }
                if (line1 != null)
                {
                    if (diffVectors[1].Direction.IsZero)
                    {
                        diffVectors[1] = line1.Direction.UnitVector;
                        diffDirs[1] = diffVectors[1].Direction;
                    }
                }
            }

            if (diffDirs[0].IsZero && diffDirs[1].IsZero)
                return InvalidDimensionData.Instance;

            // The longer chord wins, and the first wins on ties within DoubleAccuracy. When the
            // second wins but points against the first, it is flipped. Example: chords 3 along +X
            // and 5 along −X; the second is longer and the dot is negative, so primary is +X.
            Direction primaryDir;
            if (diffDirs[0].IsZero)
                primaryDir = diffDirs[1];
            else if (diffDirs[1].IsZero)
                primaryDir = diffDirs[0];
            else if (diffVectors[1].Magnitude > diffVectors[0].Magnitude + Accuracy.DoubleAccuracy)
            {
                primaryDir = diffDirs[1];

                if (Accuracy.LengthIsNegative(Vector.Dot(diffDirs[1], diffDirs[0])))
                    primaryDir = -primaryDir;
            }
            else
                primaryDir = diffDirs[0];

            // With a caller direction, RemoveComponent adjusts primaryDir against it, and a zero
            // result is rejected.
            Direction measurementDir;
            if (optionalMeasurementDir == null)
                measurementDir = primaryDir;
            else
            {
                measurementDir = primaryDir.RemoveComponent(optionalMeasurementDir.Value);
                if (measurementDir.IsZero)
                    return InvalidDimensionData.Instance;
            }

            // The dimension direction is the in-plane perpendicular of measurementDir; its sign is
            // fixed after the extension lines exist.
            var dimensionDir = Direction.Cross(measurementDir, plane.DirZ);
            var extensionLine = new ILine[2];
            var extensionReferenceInterval = new[] { Interval.Empty, Interval.Empty };

            for (int i = 0; i < 2; ++i)
            {
                // Extension line through the curve midpoint along measurementDir; projecting the
                // endpoints onto it gives the reference interval.
                extensionLine[i] = new Line(trimCurves[i].MidPoint, measurementDir);

                Point3D p0 = trimCurves[i].StartPoint;
                Point3D p1 = trimCurves[i].EndPoint;

                var ce0 = extensionLine[i].ProjectPoint(p0);
                var ce1 = extensionLine[i].ProjectPoint(p1);

                // A non-point curve not parallel to measurementDir is rejected for documents
                // before v40. From v40 it is kept only if both endpoints lie within half of
                // LengthAccuracy of the extension line, since the squared test compares against
                // LengthAccuracySquared / 4.
                if (((!diffDirs[i].IsZero) && (!measurementDir.IsParallelTo(diffDirs[i]))))
                {
                    if (createdInVersion >= BuildVersion.MajorReleaseVersions.v40)
                    {
                        if ((p0 - ce0.Point).MagnitudeSquared > (Accuracy.LengthAccuracySquared / 4))
                            return InvalidDimensionData.Instance;
                        if ((p1 - ce1.Point).MagnitudeSquared > (Accuracy.LengthAccuracySquared / 4))
                            return InvalidDimensionData.Instance;
                    }
                    else
                    {
                        return InvalidDimensionData.Instance;
                    }
                }

                // Interval spanned by the two projection parameters, built with CreatePositive
                // whatever their order.
                extensionReferenceInterval[i] = Interval.CreatePositive(ce0.Param, ce1.Param);
            }

            // The dimension direction is flipped so it points from the first extension line toward
            // the second.
            if (Accuracy.LengthIsNegative(Vector.Dot(dimensionDir, extensionLine[1].Origin - extensionLine[0].Origin)))
                dimensionDir = -dimensionDir;

            // The trim works on the two arrays in place, so the constructor below gets the clipped
            // lines and intervals.
            if (!TrimPlanarLinearDimensionGeometry(view0, view1, trimFirstReference, trimSecondReference, extensionLine, extensionReferenceInterval))
                return InvalidDimensionData.Instance;

            return new LinearDimensionGeometry(dimensionDir, measurementDir, extensionLine[0], extensionReferenceInterval[0], extensionLine[1], extensionReferenceInterval[1]);
        }


        /// <summary>
        /// Unpacks an existing geometry's extension lines and intervals and trims them. A null or
        /// invalid geometry yields false, with two-slot arrays of null lines and default intervals.
        /// </summary>
        internal static bool TrimPlanarLinearDimensionGeometry(IAnnotationView view0, IAnnotationView view1,
                                                               ILinearDimensionGeometry geometry,
                                                               bool trimFirstReference, bool trimSecondReference,
                                                               out ILine[] extensionLines, out Interval[] intervals)
        {
            if (geometry == null || !geometry.IsValid)
            {
                extensionLines = new ILine[2];
                intervals = new Interval[2];
                return false;
            }

            extensionLines = new[] { geometry.GetExtensionLine(0), geometry.GetExtensionLine(1) };
            intervals = new[]
                            {
                                geometry.GetExtensionReferenceInterval(0), geometry.GetExtensionReferenceInterval(1)
                            };

            return TrimPlanarLinearDimensionGeometry(view0, view1, trimFirstReference, trimSecondReference,
                extensionLines, intervals);
        }

        /// <summary>
        /// Clips each requested reference's extension line to its annotation view, with
        /// GetFirstAnnotationView and GetSecondAnnotationView choosing the view from the pair. The
        /// arrays are updated in place. A clip result that is not a line returns false and leaves
        /// earlier slot updates in place. Any exception is caught and reported as false.
        /// </summary>
        internal static bool TrimPlanarLinearDimensionGeometry(IAnnotationView view0, IAnnotationView view1,
                                                              bool trimFirstReference, bool trimSecondReference,
                                                              ILine[] extensionLines, Interval[] intervals)
        {
            try
            {
                if (trimFirstReference)
                {
                    var trimmed0 = TrimmedCurve.Create((ICurve)extensionLines[0], intervals[0]);
                    trimmed0
                        = AnnotationViewHelper.ClipTrimmedCurve(GetFirstAnnotationView(view0, view1),
                                                               trimmed0);

                    extensionLines[0] = trimmed0.GetCurve<ILine>();
                    if (extensionLines[0] == null)
                        return false;
                    intervals[0] = trimmed0.Interval;
                }
                if (trimSecondReference)
                {
                    var trimmed1 = TrimmedCurve.Create((ICurve)extensionLines[1], intervals[1]);
                    {
                        trimmed1
                        = AnnotationViewHelper.ClipTrimmedCurve(GetSecondAnnotationView(view0, view1),
                                                                trimmed1);
                    }
                    extensionLines[1] = trimmed1.GetCurve<ILine>();
                    if (extensionLines[1] == null)
                        return false;
                    intervals[1] = trimmed1.Interval;
                }
                return true;

            }
            catch(Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Measures along start→end, with the perpendicular from the plane normal crossed with that
        /// direction. Example: (0,0,0) to (3,0,0) in an XY plane gives dir +X and perp Z × X = +Y.
        /// Coincident points, or a direction parallel to the normal, give invalid data.
        /// </summary>
        private static ILinearDimensionGeometry CreatePointPointLinearDimensionGeometry(Point3D start, Point3D end, IPlane plane)
        {
            var dir = (end - start).Direction;
            if (dir.IsZero)
                return InvalidDimensionData.Instance;
            var perp = Direction.Cross(plane.DirZ, dir);
            if (perp.IsZero)
                return InvalidDimensionData.Instance;

            return new LinearDimensionGeometry(dir, perp, start, end);
        }
        #endregion
    }
}
