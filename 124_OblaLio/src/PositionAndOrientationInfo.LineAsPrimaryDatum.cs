using OblaLio.Geometry;

namespace OblaLio
{
    // details about the datums for a specific feature instance, used to do the positioning
    // and orienting of the part based on the constraints
    internal partial class PositionAndOrientationInfo
    {
        #region Simulated Datums table supporting methods

        /// <summary>
        /// Positions and orients the part when the primary datum is an axis. The secondary and
        /// tertiary datums come from slots 1 and 2 of the simulated plane, axis and point sets, and
        /// which slot is read depends on the datum system type. The method fills dirX, dirY and
        /// dirZ, sets the position, records which degrees of freedom each datum locks and sets
        /// overConstrained. orientationConstraintOnly is not read here.
        /// </summary>
        private void Table_4_3_LineAsPrimaryDatum(SimulatedDatums<IPlane> simulatedPlanes, SimulatedDatums<ILine> simulatedAxes, SimulatedDatums<Point3D?> simulatedPoints, bool[] orientationConstraintOnly)
        {
            // The axis origin fixes X and Y only. Z stays free until a later datum pins a point
            // along the axis.
            SetPosition(simulatedAxes[0].Origin, true, true, false);
            // dirX and dirY start as Direction.Zero so the cases below can test IsZero to see
            // whether a rotation about the axis has already been locked.
            dirX = Direction.Zero;
            dirY = Direction.Zero;
            dirZ = simulatedAxes[0].Direction;
            // Reset on every call, because only some of the cases below set this flag.
            overConstrained = false;

            // An axis datum fixes the two translations across it and the two tilts about it.
            // Travel along it (Z) and spin about it (W) are left to the secondary and tertiary
            // datums.
            ConstrainedByPrimary(DegreeOfFreedom.X, DegreeOfFreedom.Y, DegreeOfFreedom.U, DegreeOfFreedom.V);

            // Each case below reads only the slots its datum type names. For example,
            // AxisPlanePoint reads planes[1] and points[2], so the other slots of each set are not
            // used by that case.
            switch (GetDatumSystemTypeFromSimulatedDatums(simulatedPlanes, simulatedAxes, simulatedPoints))
            {
                case DatumSystemType.AxisPoint:
                    // Projecting the secondary point onto the axis fixes where the part sits along
                    // Z. X and Y stay locked by the primary.
                    SetPosition(((IHasCurve)simulatedAxes[0]).ProjectPoint(simulatedPoints[1].Value).Point, true, true, true);
                    ConstrainedBySecondary(DegreeOfFreedom.Z);
                    // Rotation about center axis only has an effect if the point isn't on the axis
                    if (simulatedPoints[1].Value != simulatedAxes[0].Origin)
                    {
                        // The radial direction from the axis origin to the point sets the clocking
                        // about the axis.
                        Direction dir = (simulatedPoints[1].Value - simulatedAxes[0].Origin).Direction;
                        if (!dir.IsParallelTo(dirZ.Value))
                        {
                            // dirZ x dir lies normal to the plane that holds the axis and the
                            // point. The reference direction is kept perpendicular to the axis
                            // whatever the point's height.
                            dirX = Vector.Cross(dirZ.Value, dir).Direction;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                    }
                    break;

                case DatumSystemType.AxisPointPoint:
                    // The same secondary point handling as AxisPoint. Only the tertiary handling
                    // below differs.
                    SetPosition(((IHasCurve)simulatedAxes[0]).ProjectPoint(simulatedPoints[1].Value).Point, true, true, true);
                    ConstrainedBySecondary(DegreeOfFreedom.Z);
                    // Rotation about center axis only has an effect if the point isn't on the axis
                    if (simulatedPoints[1].Value != simulatedAxes[0].Origin)
                    {
                        Direction dir = (simulatedPoints[1].Value - simulatedAxes[0].Origin).Direction;
                        if (!dir.IsParallelTo(dirZ.Value))
                        {
                            dirX = Vector.Cross(dirZ.Value, dir).Direction;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                            // Here a secondary point that locks W is flagged as over-constrained
                            // even though it is the first datum to lock W.
                            overConstrained = true;
                        }
                    }

                    // do tertiary rotation datum only if no secondary rotation datum
                    if (dirX.Value.IsZero)
                    {
                        // Rotation about center axis only has an effect if the point isn't on the axis
                        if (simulatedPoints[2].Value != simulatedAxes[0].Origin)
                        {
                            // This point is reached only when the secondary point lay on the axis,
                            // so the tertiary point is the first to lock rotation.
                            Direction dir = (simulatedPoints[2].Value - simulatedAxes[0].Origin).Direction;
                            if (!dir.IsParallelTo(dirZ.Value))
                            {
                                dirX = Vector.Cross(dirZ.Value, dir).Direction;
                                // The tertiary locks W only. Z was already fixed by the secondary
                                // point.
                                ConstrainedByTertiary(DegreeOfFreedom.W);
                            }
                        }
                    }
                    break;

                case DatumSystemType.AxisPointAxis:
                    // The secondary point handling is the same as in AxisPoint.
                    SetPosition(((IHasCurve)simulatedAxes[0]).ProjectPoint(simulatedPoints[1].Value).Point, true, true, true);
                    ConstrainedBySecondary(DegreeOfFreedom.Z);
                    // Rotation about center axis only has an effect if the point isn't on the axis
                    if (simulatedPoints[1].Value != simulatedAxes[0].Origin)
                    {
                        Direction dir = (simulatedPoints[1].Value - simulatedAxes[0].Origin).Direction;
                        if (!dir.IsParallelTo(dirZ.Value))
                        {
                            dirX = Vector.Cross(dirZ.Value, dir).Direction;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                            overConstrained = true;
                        }
                    }
                    // The tertiary axis locks rotation only if the secondary point left W free and
                    // the two axes give a distinct relation, as CompareLines reports with OnCurve.
                    if (dirX.Value.IsZero && Line.CompareLines(simulatedAxes[0], simulatedAxes[2]) == GeometryComparison.OnCurve)
                    {
                        ConstrainedByTertiary(DegreeOfFreedom.W);
                        // For parallel axes the offset between their origins gives the clocking
                        // direction. For non-parallel axes the cross with the second direction
                        // gives it.
                        if (simulatedAxes[0].Direction.IsParallelTo(simulatedAxes[2].Direction))
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[0].Origin - simulatedAxes[2].Origin)).Direction;
                        else
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[2].Direction).Direction;
                    }
                    break;

                case DatumSystemType.AxisPointPlane:
                    // The secondary point handling is the same as in AxisPoint.
                    SetPosition(((IHasCurve)simulatedAxes[0]).ProjectPoint(simulatedPoints[1].Value).Point, true, true, true);
                    ConstrainedBySecondary(DegreeOfFreedom.Z);
                    // Rotation about center axis only has an effect if the point isn't on the axis
                    if (simulatedPoints[1].Value != simulatedAxes[0].Origin)
                    {
                        Direction dir = (simulatedPoints[1].Value - simulatedAxes[0].Origin).Direction;
                        if (!dir.IsParallelTo(dirZ.Value))
                        {
                            dirX = Vector.Cross(dirZ.Value, dir).Direction;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                            overConstrained = true;
                        }
                    }
                    if (dirX.Value.IsZero)
                    {
                        // A plane normal parallel to the axis makes the cross product zero, so it
                        // cannot set the clocking. W is left free in that case.
                        if (!simulatedAxes[0].Direction.IsParallelTo(simulatedPlanes[2].Direction))
                        {
                            dirX = Vector.Cross(dirZ.Value, simulatedPlanes[2].Direction).Direction;
                            ConstrainedByTertiary(DegreeOfFreedom.W);
                        }
                    }
                    break;

                case DatumSystemType.AxisPointCone:
                    // The secondary point handling is the same as in AxisPoint. simulatedPoints[1]
                    // is read even though the secondary datum is named a point.
                    SetPosition(((IHasCurve)simulatedAxes[0]).ProjectPoint(simulatedPoints[1].Value).Point, true, true, true);
                    ConstrainedBySecondary(DegreeOfFreedom.Z);
                    // Rotation about center axis only has an effect if the point isn't on the axis
                    if (simulatedPoints[1].Value != simulatedAxes[0].Origin)
                    {
                        Direction dir = (simulatedPoints[1].Value - simulatedAxes[0].Origin).Direction;
                        if (!dir.IsParallelTo(dirZ.Value))
                        {
                            dirX = Vector.Cross(dirZ.Value, dir).Direction;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                            overConstrained = true;
                        }
                    }
                    // Same as AxisPointAxis, except that here the tertiary constraint is recorded
                    // after dirX is set.
                    if (dirX.Value.IsZero && Line.CompareLines(simulatedAxes[0], simulatedAxes[2]) == GeometryComparison.OnCurve)
                    {
                        if (!simulatedAxes[0].Direction.IsParallelTo(simulatedAxes[2].Direction))
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[2].Direction).Direction;
                        else
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[0].Origin - simulatedAxes[2].Origin)).Direction;
                        ConstrainedByTertiary(DegreeOfFreedom.W);
                    }
                    break;

                case DatumSystemType.AxisAxis:
                    // The rotation datum is ignored because the primary datum axis is colinear with the secondary
                    // datum axis, so rotating about the normal always has an effect
                    if (Line.CompareLines(simulatedAxes[0], simulatedAxes[1]) == GeometryComparison.OnCurve)
                    {
                        // The secondary axis relates to the primary, so it locks W. Z is locked
                        // only if the axes cross at a point found below.
                        ConstrainedBySecondary(DegreeOfFreedom.W);
                        // do this first in case a Z-Axis mate also exists - this must be consistent
                        // with the way the orientation constraint WriteX axis is used by
                        // UpdatePartModel, and the way the transformation axes are determined in AddInMateRelationshipType.FindPartAxes
                        if (!simulatedAxes[0].Direction.IsParallelTo(simulatedAxes[1].Direction))
                        {
                            // Non-parallel axes: the cross with the secondary direction gives the
                            // reference direction. dirY then completes a plane that contains the
                            // primary axis.
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[1].Direction).Direction;
                            dirY = Vector.Cross(dirZ.Value, dirX.Value).Direction;
                            // The plane through the primary origin with normal dirY holds the
                            // primary axis. Where the secondary axis cuts it gives the point along
                            // Z.
                            ICurveEvaluation p = Plane.IntersectPlaneAndLine(new Plane(simulatedAxes[0].Origin, dirY.Value), simulatedAxes[1]);
                            // A null intersection means the secondary axis lies in that plane or
                            // misses it. In that case Z stays free.
                            if (p != null)
                            {
                                // Projecting onto the primary axis keeps X and Y on the primary,
                                // so only Z moves.
                                p = simulatedAxes[0].ProjectPoint(p.Point);
                                SetPosition(p.Point, true, true, true);
                                ConstrainedBySecondary(DegreeOfFreedom.Z);
                            }
                        }
                        else
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[0].Origin - simulatedAxes[1].Origin)).Direction;
                    }
                    // If CompareLines does not return OnCurve, the secondary axis is ignored and
                    // only the primary datum constrains the part.
                    break;

                case DatumSystemType.AxisAxisPoint:
                    // The rotation datum is ignored because the primary datum axis is colinear with the secondary
                    // datum axis, so rotating about the normal always has an effect
                    if (Line.CompareLines(simulatedAxes[0], simulatedAxes[1]) == GeometryComparison.OnCurve)
                    {
                        // Same as AxisAxis. The tertiary point is used only where the secondary
                        // axes leave Z free.
                        ConstrainedBySecondary(DegreeOfFreedom.W);
                        // do this first in case a Z-Axis mate also exists - then this WY orientation datum 
                        // is no longer redundant because it no longer defines an entire plane of possible locations
                        if (!simulatedAxes[0].Direction.IsParallelTo(simulatedAxes[1].Direction))
                        {
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[1].Direction).Direction;
                            dirY = Vector.Cross(dirZ.Value, dirX.Value).Direction;
                            ICurveEvaluation p = Plane.IntersectPlaneAndLine(new Plane(simulatedAxes[0].Origin, dirY.Value), simulatedAxes[1]);
                            if (p != null)
                            {
                                p = simulatedAxes[0].ProjectPoint(p.Point);
                                SetPosition(p.Point, true, true, true);
                                ConstrainedBySecondary(DegreeOfFreedom.Z);
                                // A secondary that locks both W and Z leaves the tertiary point
                                // with nothing to lock, so the part is over-constrained.
                                overConstrained = true;
                            }
                        }
                        else
                        {
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[0].Origin - simulatedAxes[1].Origin)).Direction;
                            // Parallel axes cannot fix Z, so the tertiary point projected onto the
                            // primary axis supplies it.
                            SetPosition(simulatedAxes[0].ProjectPoint(simulatedPoints[2].Value).Point, true, true, true);
                            ConstrainedByTertiary(DegreeOfFreedom.Z);
                        }
                    }
                    else
                    {
                        // The secondary axis gave nothing here, so the tertiary point fixes Z and,
                        // when it lies off the axis, also W.
                        SetPosition(simulatedAxes[0].ProjectPoint(simulatedPoints[2].Value).Point, true, true, true);
                        ConstrainedByTertiary(DegreeOfFreedom.Z);
                        // Rotation about center axis only has an effect if the point isn't on the axis
                        if (simulatedPoints[2].Value != simulatedAxes[0].Origin)
                        {
                            Direction dir = (simulatedPoints[2].Value - simulatedAxes[0].Origin).Direction;
                            if (!dir.IsParallelTo(dirZ.Value))
                            {
                                dirX = Vector.Cross(dirZ.Value, dir).Direction;
                                ConstrainedByTertiary(DegreeOfFreedom.W);
                            }
                        }
                    }
                    break;

                case DatumSystemType.AxisAxisAxis:
                    // Only the first of the secondary or tertiary axes that CompareLines reports
                    // as OnCurve is used. If both are OnCurve, the tertiary axis never locks W.
                    if (Line.CompareLines(simulatedAxes[0], simulatedAxes[1]) == GeometryComparison.OnCurve)
                    {
                        ConstrainedBySecondary(DegreeOfFreedom.W);
                        // do this first in case a Z-Axis mate also exists - then this WY orientation datum 
                        // is no longer redundant because it no longer defines an entire plane of possible locations
                        if (!simulatedAxes[0].Direction.IsParallelTo(simulatedAxes[1].Direction))
                        {
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[1].Direction).Direction;
                            dirY = Vector.Cross(dirZ.Value, dirX.Value).Direction;
                            ICurveEvaluation p = Plane.IntersectPlaneAndLine(new Plane(simulatedAxes[0].Origin, dirY.Value), simulatedAxes[1]);
                            if (p != null)
                            {
                                p = simulatedAxes[0].ProjectPoint(p.Point);
                                SetPosition(p.Point, true, true, true);
                                ConstrainedBySecondary(DegreeOfFreedom.Z);
                                // W and Z are both locked by the secondary, so the tertiary axis
                                // is redundant.
                                overConstrained = true;
                            }
                        }
                        else
                        {
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[0].Origin - simulatedAxes[1].Origin)).Direction;
                            // tertiary constraint only has an effect if the primary and tertiary (or secondary) don't intersect
                            if (!simulatedAxes[0].Direction.IsParallelTo(simulatedAxes[2].Direction))
                            {
                                dirY = Vector.Cross(dirZ.Value, dirX.Value).Direction;
                                // This plane is built from dirY = dirZ x dirX, which contains the
                                // primary axis. Cutting it with the tertiary axis gives the Z
                                // point.
                                ICurveEvaluation p = Plane.IntersectPlaneAndLine(new Plane(simulatedAxes[0].Origin, dirY.Value), simulatedAxes[2]);
                                if (p != null)
                                {
                                    p = simulatedAxes[0].ProjectPoint(p.Point);
                                    SetPosition(p.Point, true, true, true);
                                    ConstrainedByTertiary(DegreeOfFreedom.Z);
                                }
                            }
                        }
                    }
                    else if (Line.CompareLines(simulatedAxes[0], simulatedAxes[2]) == GeometryComparison.OnCurve)
                    {
                        // The secondary axis did not qualify, so the tertiary axis takes its role.
                        // It gets the same geometry as the secondary branch above but records
                        // tertiary locks.
                        ConstrainedByTertiary(DegreeOfFreedom.W);
                        if (!simulatedAxes[0].Direction.IsParallelTo(simulatedAxes[2].Direction))
                        {
                            // same as above but with secondary and tertiary switched
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[2].Direction).Direction;
                            dirY = Vector.Cross(dirZ.Value, dirX.Value).Direction;
                            ICurveEvaluation p = Plane.IntersectPlaneAndLine(new Plane(simulatedAxes[0].Origin, dirY.Value), simulatedAxes[2]);
                            if (p != null)
                            {
                                p = simulatedAxes[0].ProjectPoint(p.Point);
                                SetPosition(p.Point, true, true, true);
                                ConstrainedByTertiary(DegreeOfFreedom.Z);
                            }
                        }
                        else
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[0].Origin - simulatedAxes[2].Origin)).Direction;
                    }
                    break;

                case DatumSystemType.AxisAxisPlane:
                    // The secondary axis branch matches AxisAxis. The tertiary plane is used only
                    // for Z, and only when the secondary axis is parallel.
                    if (Line.CompareLines(simulatedAxes[0], simulatedAxes[1]) == GeometryComparison.OnCurve)
                    {
                        ConstrainedBySecondary(DegreeOfFreedom.W);
                        // do this first in case a Z-Axis mate also exists - then this WY orientation datum 
                        // is no longer redundant because it no longer defines an entire plane of possible locations
                        if (!simulatedAxes[0].Direction.IsParallelTo(simulatedAxes[1].Direction))
                        {
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[1].Direction).Direction;
                            dirY = Vector.Cross(dirZ.Value, dirX.Value).Direction;
                            ICurveEvaluation p = Plane.IntersectPlaneAndLine(new Plane(simulatedAxes[0].Origin, dirY.Value), simulatedAxes[1]);
                            if (p != null)
                            {
                                p = simulatedAxes[0].ProjectPoint(p.Point);
                                SetPosition(p.Point, true, true, true);
                                ConstrainedBySecondary(DegreeOfFreedom.Z);
                                overConstrained = true;
                            }
                        }
                        else
                        {
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[0].Origin - simulatedAxes[1].Origin)).Direction;
                            // tertiary datum only has an effect if the primary and tertiary (or secondary) don't intersect
                            if (!simulatedAxes[0].Direction.IsPerpendicularTo(simulatedPlanes[2].Direction))
                            {
                                // The point where the primary axis pierces the tertiary plane is
                                // the position along Z. It already lies on the axis, so no
                                // projection is needed.
                                ICurveEvaluation p = Plane.IntersectPlaneAndLine(simulatedPlanes[2], simulatedAxes[0]);
                                if (p != null)
                                {
                                    SetPosition(p.Point, true, true, true);
                                    ConstrainedByTertiary(DegreeOfFreedom.Z);
                                }
                            }
                        }
                    }
                    else
                    {
                        // tertiary datums only have an effect if the primary and tertiary (or secondary) don't intersect
                        if (!simulatedAxes[0].Direction.IsParallelTo(simulatedPlanes[2].Direction))
                        {
                            dirX = Vector.Cross(dirZ.Value, simulatedPlanes[2].Direction).Direction;
                            ConstrainedByTertiary(DegreeOfFreedom.W);
                        }
                        if (!simulatedAxes[0].Direction.IsPerpendicularTo(simulatedPlanes[2].Direction))
                        {
                            ICurveEvaluation p = Plane.IntersectPlaneAndLine(simulatedPlanes[2], simulatedAxes[0]);
                            if (p != null)
                            {
                                SetPosition(p.Point, true, true, true);
                                ConstrainedByTertiary(DegreeOfFreedom.Z);
                            }
                        }
                    }
                    break;

                case DatumSystemType.AxisAxisCone:
                    // Only the first qualifying axis, secondary before tertiary, sets the
                    // clocking.
                    if (Line.CompareLines(simulatedAxes[0], simulatedAxes[1]) == GeometryComparison.OnCurve)
                    {
                        ConstrainedBySecondary(DegreeOfFreedom.W);
                        // do this first in case a Z-Axis mate also exists - then this WY orientation datum 
                        // is no longer redundant because it no longer defines an entire plane of possible locations
                        if (!simulatedAxes[0].Direction.IsParallelTo(simulatedAxes[1].Direction))
                        {
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[1].Direction).Direction;
                            dirY = Vector.Cross(dirZ.Value, dirX.Value).Direction;
                            ICurveEvaluation p = Plane.IntersectPlaneAndLine(new Plane(simulatedAxes[0].Origin, dirY.Value), simulatedAxes[1]);
                            if (p != null)
                            {
                                p = simulatedAxes[0].ProjectPoint(p.Point);
                                SetPosition(p.Point, true, true, true);
                                ConstrainedBySecondary(DegreeOfFreedom.Z);
                                overConstrained = true;
                            }
                        }
                        else
                        {
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[0].Origin - simulatedAxes[1].Origin)).Direction;
                            // The parallel secondary fixed W only, so the tertiary cone's point on
                            // the axis fixes Z.
                            SetPosition(simulatedAxes[0].ProjectPoint(simulatedPoints[2].Value).Point, true, true, true);
                            ConstrainedByTertiary(DegreeOfFreedom.Z);
                        }
                    }
                    else if (Line.CompareLines(simulatedAxes[0], simulatedAxes[2]) == GeometryComparison.OnCurve)
                    {
                        // The tertiary cone axis takes the secondary's role. The W and Z locks are
                        // recorded together below.
                        if (!simulatedAxes[0].Direction.IsParallelTo(simulatedAxes[2].Direction))
                        {
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[2].Direction).Direction;
                            dirY = Vector.Cross(dirZ.Value, dirX.Value).Direction;
                            ICurveEvaluation p = Plane.IntersectPlaneAndLine(new Plane(simulatedAxes[0].Origin, dirY.Value), simulatedAxes[2]);
                            if (p != null)
                            {
                                p = simulatedAxes[0].ProjectPoint(p.Point);
                                SetPosition(p.Point, true, true, true);
                            }
                        }
                        else
                        {
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[0].Origin - simulatedAxes[2].Origin)).Direction;
                            SetPosition(simulatedAxes[0].ProjectPoint(simulatedPoints[2].Value).Point, true, true, true);
                        }
                        // Both degrees are recorded here even when the intersection above returned
                        // null and no position was set.
                        ConstrainedByTertiary(DegreeOfFreedom.W, DegreeOfFreedom.Z);
                        // Only the tertiary datum locks W and Z here, so no datum is redundant.
                        overConstrained = false;
                    }
                    else
                    {
                        // Neither cone nor axis relates to the primary, so only the cone's point
                        // along the axis is used. W stays free.
                        SetPosition(simulatedAxes[0].ProjectPoint(simulatedPoints[2].Value).Point, true, true, true);
                        ConstrainedByTertiary(DegreeOfFreedom.Z);
                    }
                    break;

                case DatumSystemType.AxisPlane:
                    // do this first in case a Z-Axis mate also exists
                    if (!simulatedAxes[0].Direction.IsParallelTo(simulatedPlanes[1].Direction))
                    {
                        dirX = Vector.Cross(dirZ.Value, simulatedPlanes[1].Direction).Direction;
                        ConstrainedBySecondary(DegreeOfFreedom.W);
                    }
                    // A plane normal that is not perpendicular to the axis means the axis pierces
                    // the plane at one point, and that point fixes Z. A tilted plane can therefore
                    // lock both W and Z.
                    if (!simulatedAxes[0].Direction.IsPerpendicularTo(simulatedPlanes[1].Direction))
                    {
                        ICurveEvaluation p = Plane.IntersectPlaneAndLine(simulatedPlanes[1], simulatedAxes[0]);
                        if (p != null)
                        {
                            SetPosition(p.Point, true, true, true);
                            ConstrainedBySecondary(DegreeOfFreedom.Z);
                        }
                    }
                    break;

                case DatumSystemType.AxisPlanePoint:
                    // do this first in case a Z-Axis mate also exists
                    if (!simulatedAxes[0].Direction.IsParallelTo(simulatedPlanes[1].Direction))
                    {
                        dirX = Vector.Cross(dirZ.Value, simulatedPlanes[1].Direction).Direction;
                        ConstrainedBySecondary(DegreeOfFreedom.W);
                    }
                    else
                    {
                        // Rotation about center axis only has an effect if the point isn't on the axis
                        if (simulatedPoints[2].Value != simulatedAxes[0].Origin)
                        {
                            Direction dir = (simulatedPoints[2].Value - simulatedAxes[0].Origin).Direction;
                            if (!dir.IsParallelTo(dirZ.Value))
                            {
                                dirX = Vector.Cross(dirZ.Value, dir).Direction;
                                ConstrainedByTertiary(DegreeOfFreedom.W);
                            }
                        }
                    }

                    if (!simulatedAxes[0].Direction.IsPerpendicularTo(simulatedPlanes[1].Direction))
                    {
                        ICurveEvaluation p = Plane.IntersectPlaneAndLine(simulatedPlanes[1], simulatedAxes[0]);
                        if (p != null)
                        {
                            SetPosition(p.Point, true, true, true);
                            ConstrainedBySecondary(DegreeOfFreedom.Z);
                            // The plane fixed Z, and the plane also fixed W. In that case the
                            // tertiary point adds to an already-set position and the part is
                            // flagged as over-constrained.
                            if (!simulatedAxes[0].Direction.IsParallelTo(simulatedPlanes[1].Direction))
                                overConstrained = true;
                        }
                    }
                    else
                    {
                        // The plane contains or parallels the axis, so it gives no Z. The tertiary
                        // point's projection onto the axis supplies it.
                        SetPosition(simulatedAxes[0].ProjectPoint(simulatedPoints[2].Value).Point, true, true, true);
                        ConstrainedByTertiary(DegreeOfFreedom.Z);
                    }
                    break;

                case DatumSystemType.AxisPlaneAxis:
                    // do this first in case a Z-Axis mate also exists
                    if (!simulatedAxes[0].Direction.IsParallelTo(simulatedPlanes[1].Direction))
                    {
                        dirX = Vector.Cross(dirZ.Value, simulatedPlanes[1].Direction).Direction;
                        ConstrainedBySecondary(DegreeOfFreedom.W);
                    }
                    if (!simulatedAxes[0].Direction.IsPerpendicularTo(simulatedPlanes[1].Direction))
                    {
                        ICurveEvaluation p = Plane.IntersectPlaneAndLine(simulatedPlanes[1], simulatedAxes[0]);
                        if (p != null)
                        {
                            SetPosition(p.Point, true, true, true);
                            ConstrainedBySecondary(DegreeOfFreedom.Z);
                        }
                    }

                    // tertiary datum only has an effect if the primary datum positions the axis
                    // completely (which is always the case for a screw thread feature)
                    if (IsOriginFullyConstrained)
                    {
                        if (!dirX.Value.IsZero)
                        {
                            overConstrained = true;
                            // This break leaves the switch early and skips the tertiary axis
                            // handling below. The dirY completion after the switch still runs.
                            break;
                        }
                    }

                    // The tertiary axis clocks the part only if the plane left W free.
                    if (dirX.Value.IsZero && Line.CompareLines(simulatedAxes[0], simulatedAxes[2]) == GeometryComparison.OnCurve)
                    {
                        ConstrainedByTertiary(DegreeOfFreedom.W);
                        if (simulatedAxes[0].Direction.IsParallelTo(simulatedAxes[2].Direction))
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[0].Origin - simulatedAxes[2].Origin)).Direction;
                        else
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[2].Direction).Direction;
                    }

                    // tertiaryX datum only has an effect if the primary datum doesn't
                    // position the axis completely (which is never the case for a screw
                    // thread feature)
                    if (!IsOriginFullyConstrained)
                    {
                        // The tertiary axis fixes Z only when Z is still free and the axis is not
                        // parallel to the primary. This runs even if the tertiary also set W
                        // above.
                        if (!simulatedAxes[0].Direction.IsParallelTo(simulatedAxes[2].Direction))
                        {
                            // dirY is taken from the current dirX. If dirX is still zero here, the
                            // plane is degenerate and the intersection may fail.
                            dirY = Vector.Cross(dirZ.Value, dirX.Value).Direction;
                            ICurveEvaluation p = Plane.IntersectPlaneAndLine(new Plane(simulatedAxes[0].Origin, dirY.Value), simulatedAxes[2]);
                            if (p != null)
                            {
                                p = simulatedAxes[0].ProjectPoint(p.Point);
                                SetPosition(p.Point, true, true, true);
                                ConstrainedByTertiary(DegreeOfFreedom.Z);
                            }
                        }
                    }
                    break;

                case DatumSystemType.AxisPlanePlane:
                    // do this first in case a Z-Axis mate also exists
                    if (!simulatedAxes[0].Direction.IsParallelTo(simulatedPlanes[1].Direction))
                    {
                        dirX = Vector.Cross(dirZ.Value, simulatedPlanes[1].Direction).Direction;
                        ConstrainedBySecondary(DegreeOfFreedom.W);
                    }
                    if (!simulatedAxes[0].Direction.IsPerpendicularTo(simulatedPlanes[1].Direction))
                    {
                        ICurveEvaluation p = Plane.IntersectPlaneAndLine(simulatedPlanes[1], simulatedAxes[0]);
                        if (p != null)
                        {
                            SetPosition(p.Point, true, true, true);
                            ConstrainedBySecondary(DegreeOfFreedom.Z);
                        }
                    }

                    // tertiary datum only has an effect if the primary datum positions the axis
                    // completely (which is always the case for a screw thread feature)
                    if (IsOriginFullyConstrained)
                    {
                        if (!dirX.Value.IsZero)
                            overConstrained = true;
                    }

                    // The tertiary plane clocks the part only if the secondary plane could not.
                    if (dirX.Value.IsZero)
                    {
                        if (!simulatedAxes[0].Direction.IsParallelTo(simulatedPlanes[2].Direction))
                        {
                            dirX = Vector.Cross(dirZ.Value, simulatedPlanes[2].Direction).Direction;
                            ConstrainedByTertiary(DegreeOfFreedom.W);
                        }
                    }

                    // tertiaryX datum only has an effect if the primary datum doesn't
                    // position the axis completely (which is never the case for a screw
                    // thread feature)
                    if (!IsOriginFullyConstrained)
                    {
                        if (!simulatedAxes[0].Direction.IsPerpendicularTo(simulatedPlanes[2].Direction))
                        {
                            ICurveEvaluation p = Plane.IntersectPlaneAndLine(simulatedPlanes[2], simulatedAxes[0]);
                            if (p != null)
                            {
                                SetPosition(p.Point, true, true, true);
                                ConstrainedByTertiary(DegreeOfFreedom.Z);
                            }
                        }
                    }
                    break;

                case DatumSystemType.AxisPlaneCone:
                    // do this first in case a Z-Axis mate also exists
                    if (!simulatedAxes[0].Direction.IsParallelTo(simulatedPlanes[1].Direction))
                    {
                        dirX = Vector.Cross(dirZ.Value, simulatedPlanes[1].Direction).Direction;
                        ConstrainedBySecondary(DegreeOfFreedom.W);
                    }
                    if (!simulatedAxes[0].Direction.IsPerpendicularTo(simulatedPlanes[1].Direction))
                    {
                        // The result of IntersectPlaneAndLine is used without a null check, unlike
                        // in the other plane cases.
                        SetPosition(Plane.IntersectPlaneAndLine(simulatedPlanes[1], simulatedAxes[0]).Point, true, true, true);
                        ConstrainedBySecondary(DegreeOfFreedom.Z);
                        // The plane locked Z and, from above, W as well. In that case the tertiary
                        // cone is redundant.
                        if (!dirX.Value.IsZero)
                            overConstrained = true;
                    }
                    else
                    {
                        // The plane gives no Z, so the cone's point on the axis supplies it.
                        SetPosition(simulatedAxes[0].ProjectPoint(simulatedPoints[2].Value).Point, true, true, true);
                        ConstrainedByTertiary(DegreeOfFreedom.Z);
                    }
                    // tertiary datums only have an effect if the primary and tertiary (or secondary) don't intersect
                    if (dirX.Value.IsZero && Line.CompareLines(simulatedAxes[0], simulatedAxes[2]) == GeometryComparison.OnCurve)
                    {
                        if (simulatedAxes[0].Direction.IsParallelTo(simulatedAxes[2].Direction))
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[0].Origin - simulatedAxes[2].Origin)).Direction;
                        else
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[2].Direction).Direction;
                        ConstrainedByTertiary(DegreeOfFreedom.W);
                    }
                    break;

                case DatumSystemType.AxisCone:
                    // The secondary cone fixes Z from its point on the primary axis, the same way
                    // a secondary point does.
                    SetPosition(((IHasCurve)simulatedAxes[0]).ProjectPoint(simulatedPoints[1].Value).Point, true, true, true);
                    ConstrainedBySecondary(DegreeOfFreedom.Z);
                    // do this first in case a Z-Axis mate also exists
                    if (Line.CompareLines(simulatedAxes[0], simulatedAxes[1]) == GeometryComparison.OnCurve)
                    {
                        if (!simulatedAxes[0].Direction.IsParallelTo(simulatedAxes[1].Direction))
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[1].Direction).Direction;
                        else
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[0].Origin - simulatedAxes[1].Origin)).Direction;
                        ConstrainedBySecondary(DegreeOfFreedom.W);
                    }
                    break;

                case DatumSystemType.AxisConePoint:
                    // Same as AxisCone. The tertiary point is used only when the cone axis does
                    // not clock the part.
                    SetPosition(((IHasCurve)simulatedAxes[0]).ProjectPoint(simulatedPoints[1].Value).Point, true, true, true);
                    ConstrainedBySecondary(DegreeOfFreedom.Z);
                    // do this first in case a Z-Axis mate also exists
                    if (Line.CompareLines(simulatedAxes[0], simulatedAxes[1]) == GeometryComparison.OnCurve)
                    {
                        // consistent with above secondary and tertiary datums
                        if (!simulatedAxes[0].Direction.IsParallelTo(simulatedAxes[1].Direction))
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[1].Direction).Direction;
                        else
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[0].Origin - simulatedAxes[1].Origin)).Direction;
                        ConstrainedBySecondary(DegreeOfFreedom.W);
                        // The cone locked both Z and W, so the tertiary point is redundant.
                        overConstrained = true;
                    }
                    else
                    {
                        // Rotation about center axis only has an effect if the point isn't on the axis
                        if (simulatedPoints[2].Value != simulatedAxes[0].Origin)
                        {
                            Direction dir = (simulatedPoints[2].Value - simulatedAxes[0].Origin).Direction;
                            if (!dir.IsParallelTo(dirZ.Value))
                            {
                                dirX = Vector.Cross(dirZ.Value, dir).Direction;
                                ConstrainedByTertiary(DegreeOfFreedom.W);
                            }
                        }
                    }
                    break;

                case DatumSystemType.AxisConeAxis:
                case DatumSystemType.AxisConeCone:
                    // Axis and cone tertiaries are handled the same way. Both are read as
                    // simulatedAxes[2] for the clocking.
                    SetPosition(((IHasCurve)simulatedAxes[0]).ProjectPoint(simulatedPoints[1].Value).Point, true, true, true);
                    ConstrainedBySecondary(DegreeOfFreedom.Z);
                    // do this first in case a Z-Axis mate also exists
                    if (Line.CompareLines(simulatedAxes[0], simulatedAxes[1]) == GeometryComparison.OnCurve)
                    {
                        ConstrainedBySecondary(DegreeOfFreedom.W);
                        // The secondary cone already fixes Z and now W, so any tertiary datum is
                        // redundant.
                        overConstrained = true;
                        if (!simulatedAxes[0].Direction.IsParallelTo(simulatedAxes[1].Direction))
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[1].Direction).Direction;
                        else
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[0].Origin - simulatedAxes[1].Origin)).Direction;
                    }
                    else if (Line.CompareLines(simulatedAxes[0], simulatedAxes[2]) == GeometryComparison.OnCurve)
                    {
                        // The tertiary axis clocks the part only when the secondary cone axis did
                        // not.
                        ConstrainedByTertiary(DegreeOfFreedom.W);
                        if (!simulatedAxes[0].Direction.IsParallelTo(simulatedAxes[2].Direction))
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[2].Direction).Direction;
                        else
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[0].Origin - simulatedAxes[2].Origin)).Direction;
                    }
                    break;

                case DatumSystemType.AxisConePlane:
                    // The secondary cone fixes Z. The tertiary plane is used only for clocking.
                    SetPosition(((IHasCurve)simulatedAxes[0]).ProjectPoint(simulatedPoints[1].Value).Point, true, true, true);
                    ConstrainedBySecondary(DegreeOfFreedom.Z);
                    // do this first in case a Z-Axis mate also exists
                    if (Line.CompareLines(simulatedAxes[0], simulatedAxes[1]) == GeometryComparison.OnCurve)
                    {
                        // consistent with above secondary and tertiary datums
                        if (!simulatedAxes[0].Direction.IsParallelTo(simulatedAxes[1].Direction))
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[1].Direction).Direction;
                        else
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[0].Origin - simulatedAxes[1].Origin)).Direction;
                        ConstrainedBySecondary(DegreeOfFreedom.W);
                        // The cone already fixes Z and W, so the tertiary plane is redundant.
                        overConstrained = true;
                    }
                    else
                    {
                        // tertiary datum only has an effect if the primary and tertiary
                        // (or secondary) don't intersect
                        if (!simulatedAxes[0].Direction.IsParallelTo(simulatedPlanes[2].Direction))
                        {
                            dirX = Vector.Cross(dirZ.Value, simulatedPlanes[2].Direction).Direction;
                            ConstrainedByTertiary(DegreeOfFreedom.W);
                        }
                    }
                    break;

                case DatumSystemType.Axis:
                    // The primary axis alone leaves Z and W free. dirX stays zero, so dirY is not
                    // derived below.
                    break;
            }

            // Resolve all the constraints into directions. Because the secondary and tertiary constraints
            // found above depend on the primary and secondary constraints, respectively, they were defined
            // in terms of plane normals rather that axes (e.g. the secondary constraint in case 15
            // was defined in terms of a normal perpendicular to the primary axis, not the secondary axis).
            // Also, the dirX, dirY and dirZ were originally found based on component geometry transformed
            // to world space. Here, the context-dependent constraints are combined with the absolute datum
            // constraints to create generic axes that can be transformed back by the same amount to component space.
            if (dirY.Value.IsZero)
            {
                // dirY is filled only when both dirZ and dirX are known and no case set it. This
                // completes a right-handed set: with dirZ = (0,0,1) and dirX = (1,0,0), dirY =
                // (0,1,0).
                if (!dirZ.Value.IsZero)
                {
                    if (!dirX.Value.IsZero)
                        dirY = Vector.Cross(dirZ.Value, dirX.Value).Direction;
                }
            }
        }
        #endregion
    }
}
