/*
 * Builds the datum reference frame for a datum system whose primary datum is a point. It fixes the
 * translation at that point, then derives z and, where later datums allow, x and y directions,
 * recording which datum removes each degree of freedom. The method resets the shared fields dirX,
 * dirY, dirZ and overConstrained, classifies the simulated datums, and fills dirZ first in one
 * switch branch per datum-system type. It then derives dirX as a cross product with a second,
 * non-parallel direction. Datums are read by precedence slot (0 primary, 1 secondary, 2 tertiary)
 * from whichever plane, axis or point collection the type implies, and dirY is derived only at the
 * end.
 */
using System;
using ElroNia;
using OblaLio.Geometry;

namespace OblaLio
{

    internal partial class PositionAndOrientationInfo
    {
        /// <summary>
        /// Table 4-2. Choices for Primary Datum type is set to POINT - Results for the north, east and zenith directions forAUX_ETB 
        /// and AUX_ETC when the primary datum is defined as POINT
        /// </summary>
        private void Table_4_2_PointAsPrimaryDatum(SimulatedDatums<IPlane> simulatedPlanes, SimulatedDatums<ILine> simulatedAxes, SimulatedDatums<Point3D?> simulatedPoints, bool[] orientationConstraintOnly)
        {
            // The primary point pins the origin in all three translations, so X, Y and Z are
            // credited to the primary datum before any orientation is examined. The primary slot
            // must therefore hold a point value.
            SetPosition(simulatedPoints[0].Value, x: true, y: true, z: true);
            // All three directions start as Direction.Zero. Later code treats a zero direction as
            // not yet determined, in the dirX.Value.IsZero fallbacks and in the final dirY test,
            // so this reset must come before the switch.
            dirX = Direction.Zero;
            dirY = Direction.Zero;
            dirZ = Direction.Zero;
            // overConstrained is cleared here and set again only in the axis or cone branches that
            // have a further datum, when the primary point alone already fixes rotation about z.
            overConstrained = false;
            ConstrainedByPrimary(DegreeOfFreedom.X, DegreeOfFreedom.Y, DegreeOfFreedom.Z);

            // A datum-system type without a case falls through with all directions still zero and
            // only the translations constrained.
            switch (GetDatumSystemTypeFromSimulatedDatums(simulatedPlanes, simulatedAxes, simulatedPoints))
            {
                // A lone point fixes position only, so no orientation can be derived.
                case DatumSystemType.Point:
                    break;

                case DatumSystemType.PointPoint:
                    // Two coincident points give a zero difference and no direction, so z stays
                    // undetermined and U, V stay free.
                    if (simulatedPoints[0].Value != simulatedPoints[1].Value)
                    {
                        // Example: primary (0,0,5) and secondary (0,0,0) give the difference
                        // (0,0,5), so z points along +Z, from the secondary toward the primary
                        // point.
                        dirZ = (simulatedPoints[0].Value - simulatedPoints[1].Value).Direction;
                        ConstrainedBySecondary(DegreeOfFreedom.U, DegreeOfFreedom.V);
                    }
                    break;
                case DatumSystemType.PointPointPoint:
                    if (simulatedPoints[0].Value != simulatedPoints[1].Value)
                    {
                        dirZ = (simulatedPoints[0].Value - simulatedPoints[1].Value).Direction;
                        ConstrainedBySecondary(DegreeOfFreedom.U, DegreeOfFreedom.V);
                        // The tertiary point can fix rotation about z only when it differs from
                        // both earlier points, since coinciding with either adds no new direction.
                        if (simulatedPoints[2].Value != simulatedPoints[0].Value && simulatedPoints[2].Value != simulatedPoints[1].Value)
                        {
                            // Since simulated datum point1 != simulated datum point2, but simulatedPoints[2] is not overconstrained
                            Direction dirZ2 = (simulatedPoints[0].Value - simulatedPoints[2].Value).Direction;
                            // If the three points are collinear, dirZ2 is parallel to dirZ and
                            // their cross product would be zero, so W is left free.
                            if (!dirZ.Value.IsParallelTo(dirZ2))
                            {
                                // The cross product of z with the second direction is
                                // perpendicular to both and becomes x. The tertiary datum is
                                // credited with W.
                                dirX = Vector.Cross(dirZ.Value, dirZ2).Direction;
                                ConstrainedByTertiary(DegreeOfFreedom.W);
                            }
                        }
                    }
                    else //simulatedPoints[0] == simulatedPoints[1]
                    {
                        // With the first two points coincident, the tertiary point takes over
                        // defining z and U, V are credited to the tertiary datum. Two distinct
                        // points cannot also give an x direction.
                        if (simulatedPoints[0].Value != simulatedPoints[2].Value)
                        {
                            dirZ = (simulatedPoints[0].Value - simulatedPoints[2].Value).Direction;
                            ConstrainedByTertiary(DegreeOfFreedom.U, DegreeOfFreedom.V);
                        }
                    }
                    break;
                case DatumSystemType.PointPointAxis:
                    if (simulatedPoints[0].Value != simulatedPoints[1].Value)
                    {
                        dirZ = (simulatedPoints[0].Value - simulatedPoints[1].Value).Direction;
                        ConstrainedBySecondary(DegreeOfFreedom.U, DegreeOfFreedom.V);

                        // Check the distance between the points and the axis
                        GeometryComparison geomCmp = Line.CompareLines(Line.Create(simulatedPoints[0].Value, dirZ.Value), simulatedAxes[2]);
                        // if the points and the axis are not coincident, the x-Axis will be the vector cross-product
                        if (geomCmp == GeometryComparison.Different)
                        {
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[2].Direction).Direction;
                            ConstrainedByTertiary(DegreeOfFreedom.W);
                        }
                    }
                    else //simulatedPoint[0] == simulatedPoint[1]
                    {
                        //then z direction will be the only direction constraint
                        dirZ = simulatedAxes[2].Direction;
                        // Coincident points contribute no direction, so z comes from the tertiary
                        // axis and U, V are credited to the tertiary datum.
                        ConstrainedByTertiary(DegreeOfFreedom.U, DegreeOfFreedom.V);
                    }
                    break;
                case DatumSystemType.PointPointPlane:
                    if (simulatedPoints[0].Value != simulatedPoints[1].Value)
                    {
                        // Since simulated datum point1 != simulated datum point2, but not overconstrained
                        dirZ = (simulatedPoints[0].Value - simulatedPoints[1].Value).Direction;
                        ConstrainedBySecondary(DegreeOfFreedom.U, DegreeOfFreedom.V);

                        // If the tertiary plane's direction is parallel to z, the cross product
                        // would vanish, so W is constrained only when the two directions differ.
                        if (!simulatedPlanes[2].Direction.IsParallelTo(dirZ.Value))
                        {
                            dirX = Vector.Cross(dirZ.Value, simulatedPlanes[2].Direction).Direction; //the x direction is given by the z cross the plane direction
                            ConstrainedByTertiary(DegreeOfFreedom.W);
                        }
                    }
                    else //simulatedPoints[0] == simulatedPoints[1]
                    {
                        // With coincident points, the tertiary plane's direction becomes z and no
                        // x is derived.
                        dirZ = simulatedPlanes[2].Direction;
                        ConstrainedByTertiary(DegreeOfFreedom.U, DegreeOfFreedom.V);
                    }
                    break;
                case DatumSystemType.PointPointCone:
                    if (simulatedPoints[0].Value != simulatedPoints[1].Value)
                    {
                        // Since simulated datum point1 != simulated datum point2, but not overconstrained
                        dirZ = (simulatedPoints[0].Value - simulatedPoints[1].Value).Direction;
                        ConstrainedBySecondary(DegreeOfFreedom.U, DegreeOfFreedom.V);

                        // Check the distance between the points and the cone
                        GeometryComparison geomCmp = Line.CompareLines(Line.Create(simulatedPoints[0].Value, dirZ.Value),
                            simulatedAxes[2]);
                        // if the points and the cone do not coincide, the x-direction will be found using cross-product of the dirZ with cone direction of the second cone
                        if (geomCmp == GeometryComparison.Different)
                        {
                            // The cone is read from the axis collection at slot 2, so its axis
                            // direction is the second operand of the cross product.
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[2].Direction).Direction;
                            ConstrainedByTertiary(DegreeOfFreedom.W);
                        }
                    }
                    else if (simulatedPoints[0].Value != simulatedPoints[2].Value)
                    {
                        // Reached when the first two points coincide but the tertiary point
                        // differs. The cone axis gives z, and the vector from the tertiary point
                        // to the primary point gives x if it is not parallel to that axis.
                        dirZ = simulatedAxes[2].Direction;
                        ConstrainedByTertiary(DegreeOfFreedom.U, DegreeOfFreedom.V);
                        Direction dirZ2 = (simulatedPoints[0].Value - simulatedPoints[2].Value).Direction;
                        if (!simulatedAxes[2].Direction.IsParallelTo(dirZ2))
                        {
                            dirX = Vector.Cross(dirZ2, simulatedAxes[2].Direction).Direction;
                            ConstrainedByTertiary(DegreeOfFreedom.W);
                        }
                    }
                    else //simulatedPoints[0] == simulatedPoints[2]
                    {
                        // All three points coincide, so only the cone axis direction is available
                        // and rotation about z stays free.
                        dirZ = simulatedAxes[2].Direction;
                        ConstrainedByTertiary(DegreeOfFreedom.U, DegreeOfFreedom.V);
                    }
                    break;
                case DatumSystemType.PointAxis:
                    // The secondary axis sets z regardless of where the primary point lies.
                    dirZ = simulatedAxes[1].Direction;
                    ConstrainedBySecondary(DegreeOfFreedom.U, DegreeOfFreedom.V);

                    // The primary point fixes rotation about z only if it lies off the axis. A
                    // point at the axis origin, or along the axis per the parallel test, gives no
                    // x. In this branch W is credited to the secondary datum and overConstrained
                    // is left false.
                    if (simulatedPoints[0].Value != simulatedAxes[1].Origin)
                    {
                        // Since simulated datum point1 != simulated datum axis origin, but not overconstrained
                        Direction dirZ1 = (simulatedPoints[0].Value - simulatedAxes[1].Origin).Direction;
                        if (!dirZ1.IsParallelTo(dirZ.Value))
                        {
                            dirX = Vector.Cross(dirZ.Value, dirZ1).Direction;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                    }
                    break;
                case DatumSystemType.PointAxisPoint:
                case DatumSystemType.PointConePoint:
                    dirZ = simulatedAxes[1].Direction;
                    ConstrainedBySecondary(DegreeOfFreedom.U, DegreeOfFreedom.V);

                    if (simulatedPoints[0].Value != simulatedAxes[1].Origin)
                    {
                        // Since simulated datum point1 != simulated datum cone origin, but not overconstrained
                        Direction dirZ1 = (simulatedPoints[0].Value - simulatedAxes[1].Origin).Direction;
                        if (!dirZ1.IsParallelTo(dirZ.Value))
                        {
                            dirX = Vector.Cross(dirZ.Value, dirZ1).Direction;
                            // When the primary point already fixes x, overConstrained is set. The
                            // tertiary point is then ignored, because the fallback below runs only
                            // while dirX is still zero.
                            overConstrained = true;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                    }

                    // dirX is still zero here only if the primary-point test failed. In that case
                    // the tertiary point is tried against the same axis origin, and W is credited
                    // to the tertiary datum.
                    if (dirX.Value.IsZero)
                    {
                        if (simulatedPoints[2].Value != simulatedAxes[1].Origin)
                        {
                            // Since simulated datum point2 != simulated datum cone origin, but not overconstrained
                            Direction dirZ2 = (simulatedPoints[2].Value - simulatedAxes[1].Origin).Direction;
                            if (!dirZ2.IsParallelTo(dirZ.Value))
                            {
                                dirX = Vector.Cross(dirZ.Value, dirZ2).Direction;
                                ConstrainedByTertiary(DegreeOfFreedom.W);
                            }
                        }
                    }

                    break;
                case DatumSystemType.PointAxisAxis:
                case DatumSystemType.PointAxisCone:
                case DatumSystemType.PointConeAxis:
                case DatumSystemType.PointConeCone:
                    // For an axis or cone secondary followed by an axis or cone tertiary, the
                    // primary point is tried first, exactly as in the point-axis case.
                    dirZ = simulatedAxes[1].Direction;
                    ConstrainedBySecondary(DegreeOfFreedom.U, DegreeOfFreedom.V);

                    if (simulatedPoints[0].Value != simulatedAxes[1].Origin)
                    {
                        // Since simulated datum point1 != primary datum axis origin, but not overconstrained
                        Direction dirZ1 = (simulatedPoints[0].Value - simulatedAxes[1].Origin).Direction;
                        if (!dirZ1.IsParallelTo(dirZ.Value))
                        {
                            dirX = Vector.Cross(dirZ.Value, dirZ1).Direction;
                            overConstrained = true;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                    }

                    if (dirX.Value.IsZero)
                    {
                        // The fallback uses the tertiary axis, and the cross product is taken only
                        // when it compares Different from the secondary axis.
                        if (Line.CompareLines(simulatedAxes[1], simulatedAxes[2]) == GeometryComparison.Different)
                        {
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[2].Direction).Direction;
                            ConstrainedByTertiary(DegreeOfFreedom.W);
                        }
                    }
                    break;

                case DatumSystemType.PointAxisPlane:
                case DatumSystemType.PointConePlane:
                    dirZ = simulatedAxes[1].Direction;
                    ConstrainedBySecondary(DegreeOfFreedom.U, DegreeOfFreedom.V);

                    if (simulatedPoints[0].Value != simulatedAxes[1].Origin)
                    {
                        // Since simulated datum point1 != primary datum axis origin, but not overconstrained
                        Direction dirZ1 = (simulatedPoints[0].Value - simulatedAxes[1].Origin).Direction;
                        if (!dirZ1.IsParallelTo(dirZ.Value))
                        {
                            dirX = Vector.Cross(dirZ.Value, dirZ1).Direction;
                            overConstrained = true;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                    }

                    if (dirX.Value.IsZero)
                    {
                        // The fallback lets the tertiary plane fix x unless its direction is
                        // parallel to the secondary axis.
                        if (!simulatedAxes[1].Direction.IsParallelTo(simulatedPlanes[2].Direction))
                        {
                            dirX = Vector.Cross(dirZ.Value, simulatedPlanes[2].Direction).Direction; //the x direction is given by the z cross the plane direction
                            ConstrainedByTertiary(DegreeOfFreedom.W);
                        }
                    }
                    break;

                case DatumSystemType.PointPlane:
                    // The secondary plane's direction gives z, and nothing fixes rotation about
                    // it.
                    dirZ = simulatedPlanes[1].Direction;
                    ConstrainedBySecondary(DegreeOfFreedom.U, DegreeOfFreedom.V);
                    break;
                case DatumSystemType.PointPlanePoint:
                    dirZ = simulatedPlanes[1].Direction;
                    ConstrainedBySecondary(DegreeOfFreedom.U, DegreeOfFreedom.V);

                    // dirX is defined by any 2-combination of simulatedPoint[0,2]
                    if (simulatedPoints[2].Value != simulatedPoints[0].Value)
                    {
                        // if the points do not coincide, the x-Axis will be the vector cross-product
                        Direction dirZ1 = (simulatedPoints[0].Value - simulatedPoints[2].Value).Direction;
                        // The vector between the primary and tertiary points gives x unless it is
                        // parallel to the plane direction, for example when both points lie on the
                        // same normal line.
                        if (!dirZ1.IsParallelTo(dirZ.Value))
                        {
                            dirX = Vector.Cross(dirZ.Value, dirZ1).Direction;
                            ConstrainedByTertiary(DegreeOfFreedom.W);
                        }
                    }
                    break;

                case DatumSystemType.PointPlaneAxis:
                case DatumSystemType.PointPlaneCone:
                    dirZ = simulatedPlanes[1].Direction;
                    ConstrainedBySecondary(DegreeOfFreedom.U, DegreeOfFreedom.V);

                    {
                        // Check the distance between the points and the axis.
                        Line line1 = new Line(simulatedPoints[0].Value, simulatedPlanes[1].Direction);
                        // A line through the primary point along the secondary plane's direction
                        // is compared with the tertiary axis or cone axis. Only a Different result
                        // fixes W, and overConstrained is not touched in this branch.
                        GeometryComparison geomCmp = Line.CompareLines(line1, simulatedAxes[2]);
                        // if the points and the axis are not coincident, the x-Axis will be the vector cross-product
                        if (geomCmp == GeometryComparison.Different)
                        {
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[2].Direction).Direction;
                            ConstrainedByTertiary(DegreeOfFreedom.W);
                        }
                    }
                    break;
                case DatumSystemType.PointPlanePlane:
                    dirZ = simulatedPlanes[1].Direction;
                    ConstrainedBySecondary(DegreeOfFreedom.U, DegreeOfFreedom.V);

                    // Two parallel planes share a direction and would give a zero cross product,
                    // so W stays free.
                    if (!simulatedPlanes[1].Direction.IsParallelTo(simulatedPlanes[2].Direction))
                    {
                        // if the planes are not parallel, the x-Axis will be the vector cross-product
                        dirX = Vector.Cross(dirZ.Value, simulatedPlanes[2].Direction).Direction; //the x direction is given by the z cross the plane direction
                        ConstrainedByTertiary(DegreeOfFreedom.W);
                    }
                    break;

                case DatumSystemType.PointCone:
                    // Slot 1 of the point collection is compared with the primary point. When they
                    // coincide, only z is set from the cone axis.
                    if (simulatedPoints[0].Value != simulatedPoints[1].Value)
                    {
                        // Since simulated datum point1 != primary datum axis origin, but not overconstrained
                        dirZ = simulatedAxes[1].Direction;
                        ConstrainedBySecondary(DegreeOfFreedom.U, DegreeOfFreedom.V);
                        Direction dirZ1 = (simulatedPoints[0].Value - simulatedPoints[1].Value).Direction;
                        if (!simulatedAxes[1].Direction.IsParallelTo(dirZ1))
                        {
                            // x comes from the point-to-point vector crossed with the cone axis. W
                            // is credited to the secondary datum because both inputs come from the
                            // secondary slot.
                            dirX = Vector.Cross(dirZ1, simulatedAxes[1].Direction).Direction;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                    }
                    else //simulatedPoints[0] == simulatedPoints[1]
                    {
                        dirZ = simulatedAxes[1].Direction;
                        ConstrainedBySecondary(DegreeOfFreedom.U, DegreeOfFreedom.V);
                    }
                    break;
            }

            // No case assigns dirY, so it is still zero here. y is built from z crossed with x
            // only when both are determined, and stays zero whenever either is missing, as with a
            // lone point.
            if (dirY.Value.IsZero && !dirZ.Value.IsZero && !dirX.Value.IsZero)
            {
                dirY = Vector.Cross(dirZ.Value, dirX.Value).Direction;
            }

            return;
        }

    }

}
