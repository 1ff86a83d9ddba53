/*
 * Works out the origin and orientation from simulated datum planes, axes and points when some
 * datum references are marked as orientation-only, and removes simulated features that a DRF says
 * are not needed. ApplyOrientationOnlyModifiers finds the last filled datum slot and temporarily
 * clears the orientation-only flag on the run of flagged slots at the end. It then picks the 213,
 * 231, 123 or 321 ordering from the flags and fills in missing origin coordinates from the other
 * datums, recording through ConstrainedByPrimary, ConstrainedBySecondary or ConstrainedByTertiary
 * which DOFs each datum reference supplied. Its finally block replays the false-flagged call once
 * for each slot it cleared. ConstrainedByPoint fills only the origin coordinates that are still
 * unset, and RemoveNotRequiredSituationFeatures nulls entries in place in three parallel arrays,
 * where index 0, 1 and 2 are primary, secondary and tertiary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio
{
    internal partial class PositionAndOrientationInfo
    {
        /// <summary>
        /// A planes, axis or point are used to consturct the orientation information in the order of the array
        /// e.g. we will build the orienation based on the simulatedPlanes[0], 
        /// if it's not available we will build the orieation from simulatedAxes[0],
        /// then we will simulatedPoints[0] if simulatedAxes[0] is also not available,
        /// after orientation is constrained, we will build the position use the same array ordering
        /// </summary>
        private void ApplyOrientationOnlyModifiers(
            SimulatedDatums<IPlane> simulatedPlanes,
            SimulatedDatums<ILine> simulatedAxes,
            SimulatedDatums<Point3D?> simulatedPoints,
            bool[] orientationConstraintOnly)
        {
            // count ends as one past the index of the last slot that holds a plane, an axis or a
            // point, scanning down from the tertiary slot. For example, an empty tertiary slot and
            // a secondary slot holding only a point give 2, and three empty slots give 0.
            int count = 3;
            for (int i = 2; i > -1; i--)
            {
                if (simulatedPlanes[i] != null || simulatedAxes[i] != null)
                {
                    break;
                }
                if (simulatedPoints[i].HasValue)
                {
                    break;
                }
                count--;
            }

            // unusedCount is the length of the unbroken run of orientation-only flags that ends at
            // slot count-1. With count 3, flags [true, false, true] give 1 and [true, true, true]
            // give 3. With count 0 the loop never runs.
            int unusedCount = 0;
            for (int i = count - 1; i > -1; i--)
            {
                if (!orientationConstraintOnly[i])
                {
                    break;
                }
                ++unusedCount;
            }

            // Temporarily clear the orientation-only flag of the tailing features so they are also used for the position.
            if (unusedCount > 0)
            {
                // Clears every entry from the first slot of that run through index 2, so empty
                // slots past count are cleared as well. For example, count 2 with unusedCount 1
                // clears indices 1 and 2. This writes into the caller's array, and the finally
                // block does not set these entries back to true.
                for (int i = count - unusedCount; i < 3; i++)
                {
                    orientationConstraintOnly[i] = false;
                }
            }

            // The finally block runs on every exit, including each early return below. When
            // neither flag 0 nor flag 1 is set, nothing in this block runs, whatever flag 2 holds.
            try
            {
                // build orientation
                if (orientationConstraintOnly[0] || orientationConstraintOnly[1])
                {
                    if (orientationConstraintOnly[0])
                    {
                        // Primary is registered with all three DOFs through the overload that
                        // takes a leading false, which is the same form the finally block uses to
                        // restore orientation modifiers.
                        ConstrainedByPrimary(false, DegreeOfFreedom.X, DegreeOfFreedom.Y, DegreeOfFreedom.Z);
                        // When both primary and secondary only orient, the origin can come only
                        // from the tertiary datum, which is checked as point, then plane, then
                        // axis.
                        if (orientationConstraintOnly[1])
                        {
                            // 213
                            ConstrainedBySecondary(false, DegreeOfFreedom.X, DegreeOfFreedom.Y, DegreeOfFreedom.Z);

                            // Can we build position from orientation

                            if (IsOriginFullyConstrained)
                            {
                                return;
                            }

                            // intersecting point
                            if (simulatedPoints[2] != null)
                            {
                                // A tertiary point fills every origin coordinate that is still
                                // missing. Because it is tested before the plane and the axis, a
                                // point wins when several are present.
                                ConstrainedByPoint(ConstrainedByTertiary, simulatedPoints[2].Value);
                            }
                            else if (simulatedPlanes[2] != null)
                            {
                                // dirZ.Value throws when dirZ is null, so the orientation must
                                // have set dirZ by this point. A tertiary plane helps only when
                                // its normal is parallel to dirZ, and then it gives just the Z
                                // coordinate of the origin.
                                if (!dirZ.Value.IsZero && simulatedPlanes[2].Direction.IsParallelTo(dirZ.Value))
                                {
                                    // Only the Z flag is forced to true. The X and Y flags are
                                    // passed as whether originX and originY already hold values.
                                    SetPosition(simulatedPlanes[2].Origin, originX.HasValue, originY.HasValue, true);
                                    ConstrainedByTertiary(DegreeOfFreedom.Z);

                                    // when face is parallel to primary and secondary vector, it will not provide any additional information even if a line is also provided
                                    if (simulatedAxes[2] != null)
                                    {
                                        return;
                                    }
                                }
                            }
                            else if (simulatedAxes[2] != null)
                            {
                                // This is reached only when the tertiary slot has neither a point
                                // nor a plane. An axis parallel to dirZ fixes X and Y from its
                                // origin, an axis perpendicular to dirZ fixes Z, and any other
                                // direction fixes neither.
                                if (!dirZ.Value.IsZero)
                                {
                                    if (simulatedAxes[2].Direction.IsParallelTo(dirZ.Value))
                                    {
                                        // Both the X and Y flags become true, while the Z flag
                                        // keeps whether originZ is set.
                                        SetPosition(simulatedAxes[2].Origin, true, true, originZ.HasValue);
                                        ConstrainedByTertiary(DegreeOfFreedom.X, DegreeOfFreedom.Y);
                                    }
                                    else if (simulatedAxes[2].Direction.IsPerpendicularTo(dirZ.Value))
                                    {
                                        SetPosition(simulatedAxes[2].Origin, originX != null, originY != null, true);
                                        ConstrainedByTertiary(DegreeOfFreedom.Z);
                                    }

                                    // An axis that lies along dirX once its dirZ component is
                                    // removed also fixes Y, taken straight from the axis origin,
                                    // and then ends the method.
                                    if (!dirX.Value.IsZero && originY == null && simulatedAxes[2].Direction.RemoveComponent(dirZ.Value).IsParallelTo(dirX.Value))
                                    {
                                        // position.Value throws when position is null, so this
                                        // step relies on position already holding a value. Only Y
                                        // is replaced; X and Z are kept from the current position.
                                        position = new Point3D(position.Value.X, simulatedAxes[2].Origin.Y, position.Value.Z);
                                        SetPosition(position.Value, originX != null, true, originZ != null);
                                        ConstrainedByTertiary(DegreeOfFreedom.Y);
                                        return;
                                    }
                                }
                            }
                        }
                        else if (!orientationConstraintOnly[2])
                        {
                            // 231
                            //   constrained by primary and secondary

                            // Can we build position from orientation

                            if (IsOriginFullyConstrained)
                            {
                                return;
                            }

                            // intersecting point
                            if (simulatedPoints[1] != null)
                            {
                                // In the 231 ordering the secondary datum supplies the position. A
                                // secondary point fills every missing coordinate and ends the
                                // method, which skips the tertiary checks.
                                ConstrainedByPoint(ConstrainedBySecondary, simulatedPoints[1].Value);
                                return;
                            }
                            else if (simulatedPlanes[1] != null)
                            {
                                // A secondary plane gives Z only when its normal is parallel to
                                // dirZ. Otherwise it adds nothing, and control falls through to
                                // the tertiary checks at the end.
                                if (!dirZ.Value.IsZero && simulatedPlanes[1].Direction.IsParallelTo(dirZ.Value))
                                {
                                    SetPosition(simulatedPlanes[1].Origin, originX.HasValue, originY.HasValue, true);
                                    ConstrainedBySecondary(DegreeOfFreedom.Z);
                                }
                            }
                            else if (simulatedAxes[1] != null)
                            {
                                if (!dirZ.Value.IsZero)
                                {
                                    if (simulatedAxes[1].Direction.IsParallelTo(dirZ.Value))
                                    {
                                        // A secondary axis parallel to dirZ fixes X and Y from its
                                        // origin, so only Z is left for the tertiary datum.
                                        SetPosition(simulatedAxes[1].Origin, true, true, originZ != null);
                                        ConstrainedBySecondary(DegreeOfFreedom.X, DegreeOfFreedom.Y);

                                        // 如果axes[1]和第一、二方向都垂直，则无法确定绕axes[1]的旋转角度
                                        if (!IsOriginFullyConstrained)
                                        {
                                            // The tertiary point is first projected onto the
                                            // secondary axis, so only its position along that axis
                                            // is used.
                                            if (simulatedPoints[2] != null)
                                            {
                                                // it can provide more information: project the constructed coordinate to the point, so the 3rd dirction indicated by the point
                                                ConstrainedByPoint(ConstrainedByTertiary, simulatedAxes[1].ProjectPoint(simulatedPoints[2].Value).Point);
                                            }
                                            else if (simulatedAxes[2] != null)
                                            {
                                                // A tertiary axis parallel to dirZ runs along the
                                                // secondary axis and adds nothing. A perpendicular
                                                // one gives Z from its origin projected onto the
                                                // secondary axis.
                                                if (!simulatedAxes[2].Direction.IsParallelTo(dirZ.Value))
                                                {
                                                    if (simulatedAxes[2].Direction.IsPerpendicularTo(dirZ.Value))
                                                    {
                                                        SetPosition(simulatedAxes[1].ProjectPoint(simulatedAxes[2].Origin).Point, originX != null, originY != null, true);
                                                        ConstrainedByTertiary(DegreeOfFreedom.Z);
                                                    }
                                                    else
                                                    {
                                                        // For a slanted tertiary axis, dirNormal is normal
                                                        // to both dirZ and that axis. The plane through the
                                                        // secondary axis origin with normal dirZ × dirNormal
                                                        // therefore contains dirZ, so it holds the secondary
                                                        // axis. Only the Z coordinate of its intersection
                                                        // with the tertiary axis is used.
                                                        var dirNormal = Vector.Cross(dirZ.Value, simulatedAxes[2].Direction).Direction;
                                                        var bp = simulatedAxes[1].Origin;
                                                        var plane = new Plane(bp, Vector.Cross(dirZ.Value, dirNormal).Direction);
                                                        position = new Point3D(
                                                            position.Value.X,
                                                            position.Value.Y,
                                                            Plane.IntersectPlaneAndLine(plane, simulatedAxes[2]).Point.Z);
                                                        SetPosition(position.Value, originX != null, originY != null, true);
                                                        ConstrainedByTertiary(DegreeOfFreedom.Z);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (simulatedAxes[1].Direction.IsPerpendicularTo(dirZ.Value))
                                    {
                                        // A secondary axis perpendicular to dirZ gives only Z,
                                        // taken from its origin, while X and Y stay as they are in
                                        // position.
                                        position = new Point3D(
                                            position.Value.X,
                                            position.Value.Y,
                                            simulatedAxes[1].Origin.Z);
                                        SetPosition(position.Value, originX != null, originY != null, true);
                                        ConstrainedBySecondary(DegreeOfFreedom.Z);
                                        if (!IsOriginFullyConstrained)
                                        {
                                            // As in the parallel case, a tertiary point is
                                            // projected onto the secondary axis before it fills
                                            // the missing coordinates.
                                            if (simulatedPoints[2] != null)
                                            {
                                                ConstrainedByPoint(ConstrainedByTertiary, simulatedAxes[1].ProjectPoint(simulatedPoints[2].Value).Point);
                                            }
                                            else if (simulatedAxes[2] != null)
                                            {
                                                // For a tertiary axis that is not parallel to the
                                                // secondary axis, the plane through the secondary
                                                // origin with normal dirZ × (dirZ × secondary
                                                // direction) contains both dirZ and the secondary
                                                // axis. Its intersection with the tertiary axis
                                                // supplies X only.
                                                if (!simulatedAxes[2].Direction.IsParallelTo(simulatedAxes[1].Direction))
                                                {
                                                    var dirNormal = Vector.Cross(dirZ.Value, simulatedAxes[1].Direction).Direction;
                                                    Point3D bp = simulatedAxes[1].Origin;
                                                    var plane = new Plane(bp, Vector.Cross(dirZ.Value, dirNormal).Direction);
                                                    position = new Point3D(
                                                        Plane.IntersectPlaneAndLine(plane, simulatedAxes[2]).Point.X,
                                                        position.Value.Y,
                                                        position.Value.Z);
                                                    SetPosition(position.Value, true, originY.HasValue, originZ.HasValue);
                                                    ConstrainedByTertiary(DegreeOfFreedom.X);
                                                }
                                            }
                                        }
                                    }
                                }

                                // This check runs for every secondary axis, including one that is
                                // neither parallel nor perpendicular to dirZ. It tries the
                                // tertiary axis once more, using the same plane through the
                                // secondary axis origin, and writes only Z.
                                if (!IsOriginFullyConstrained)
                                {
                                    if (simulatedAxes[2] != null)
                                    {
                                        if (!simulatedAxes[2].Direction.IsParallelTo(simulatedAxes[1].Direction))
                                        {
                                            var dirNormal = Vector.Cross(dirZ.Value, simulatedAxes[1].Direction).Direction;
                                            var plane = new Plane(simulatedAxes[1].Origin, Vector.Cross(dirZ.Value, dirNormal).Direction);
                                            position = new Point3D(
                                                position.Value.X,
                                                position.Value.Y,
                                                Plane.IntersectPlaneAndLine(plane, simulatedAxes[2]).Point.Z);
                                            SetPosition(position.Value, originX != null, originY != null, true);
                                            ConstrainedByTertiary(DegreeOfFreedom.Z);
                                        }
                                    }
                                }
                            }

                            // From here on, the tertiary datum is tried for whatever the secondary
                            // datum left open. A point is checked first, then an axis, then a
                            // plane, and the first one present is the only one looked at.
                            if (IsOriginFullyConstrained)
                            {
                                return;
                            }

                            if (simulatedPoints[2] != null)
                            {
                                ConstrainedByPoint(ConstrainedByTertiary, simulatedPoints[2].Value);
                            }
                            else if (simulatedAxes[2] != null)
                            {
                            }
                            else if (simulatedPlanes[2] != null)
                            {
                                // A tertiary plane sets only Z, and only when Z is still missing
                                // and the plane normal is parallel to dirZ.
                                if (originZ == null)
                                {
                                    if (!dirZ.Value.IsZero && simulatedPlanes[2].Direction.IsParallelTo(dirZ.Value))
                                    {
                                        position = new Point3D(
                                            position.Value.X,
                                            position.Value.Y,
                                            simulatedPlanes[2].Origin.Z);
                                        SetPosition(position.Value, originX != null, originY != null, true);
                                        ConstrainedByTertiary(DegreeOfFreedom.Z);

                                        // if face is parallel to primary and secondary vector, it will not provide any additional information even if a line is also provided. so we just set the z in this case
                                        if (simulatedAxes[1] != null)
                                        {
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // 用123或321建立orientation
                        ConstrainedBySecondary(false, DegreeOfFreedom.X, DegreeOfFreedom.Y, DegreeOfFreedom.Z);

                        // Flag 0 is clear and flag 1 is set here, so the secondary datum only
                        // orients. If tertiary is also orientation-only, nothing supplies the
                        // position. Otherwise the primary and tertiary datums are combined below.
                        if (orientationConstraintOnly[2])
                        {
                            // 321
                            return;
                        }

                        // 123

                        // Can we build position from orientation

                        if (IsOriginFullyConstrained)
                        {
                            return;
                        }

                        // intersecting point
                        if (simulatedPoints[2] != null)
                        {
                            // A tertiary point is projected onto the primary plane, or failing
                            // that onto the primary axis, before it fills missing coordinates.
                            // With neither present, the point is not used.
                            if (simulatedPlanes[0] != null)
                            {
                                ConstrainedByPoint(ConstrainedByTertiary, simulatedPlanes[0].ProjectPoint(simulatedPoints[2].Value).Point);
                            }
                            else if (simulatedAxes[0] != null)
                            {
                                ConstrainedByPoint(ConstrainedByTertiary, simulatedAxes[0].ProjectPoint(simulatedPoints[2].Value).Point);
                            }
                        }
                        else if (simulatedPlanes[2] != null)
                        {
                            if (simulatedPlanes[0] != null)
                            {
                                // not useful cause it is parallel to secondary
                            }
                            else if (simulatedAxes[0] != null)
                            {
                                // A tertiary plane meets a primary axis in one point only when the
                                // axis is not perpendicular to the plane normal. That point fixes
                                // Z, and the X and Y flags are kept as they are.
                                if (!simulatedAxes[0].Direction.IsPerpendicularTo(simulatedPlanes[2].Direction))
                                {
                                    SetPosition(Plane.IntersectPlaneAndLine(simulatedPlanes[2], simulatedAxes[0]).Point, originX.HasValue, originY.HasValue, true);
                                    ConstrainedByTertiary(DegreeOfFreedom.Z);
                                }
                            }
                        }
                        else if (simulatedAxes[2] != null)
                        {
                            if (simulatedPlanes[0] != null)
                            {
                                // A tertiary axis that is not parallel to the primary plane meets
                                // it in one point, and that point fixes X and Y.
                                if (!simulatedAxes[2].Direction.IsPerpendicularTo(simulatedPlanes[0].Direction))
                                {
                                    SetPosition(Plane.IntersectPlaneAndLine(simulatedPlanes[0], simulatedAxes[2]).Point, true, true, originZ.HasValue);
                                    ConstrainedByTertiary(DegreeOfFreedom.X, DegreeOfFreedom.Y);
                                }

                                // A tertiary axis parallel to dirX also supplies Y from its origin
                                // when Y is still open, and then ends the method.
                                if (!dirX.Value.IsZero && originY == null && simulatedAxes[2].Direction.IsParallelTo(dirX.Value))
                                {
                                    position = new Point3D(position.Value.X, simulatedAxes[2].Origin.Y, position.Value.Z);
                                    SetPosition(position.Value, originX != null, true, originZ != null);
                                    ConstrainedByTertiary(DegreeOfFreedom.Y);
                                    return;
                                }
                            }
                            else if (simulatedAxes[0] != null)
                            {
                                // Primary and tertiary axes are combined only when CompareLines
                                // reports them as Disjoint and their directions are not parallel.
                                if (Line.CompareLines(simulatedAxes[0], simulatedAxes[2]) == GeometryComparison.Disjoint)
                                {
                                    if (!simulatedAxes[0].Direction.IsParallelTo(simulatedAxes[2].Direction))
                                    {
                                        // The tertiary axis is cut by the plane through the
                                        // primary axis origin with normal dirY, and a null result
                                        // leaves everything unchanged. The hit point is then
                                        // projected onto the primary axis, and that projection
                                        // fixes Z.
                                        var ret = Plane.IntersectPlaneAndLine(new Plane(simulatedAxes[0].Origin, dirY.Value), simulatedAxes[2]);
                                        if (ret != null)
                                        {
                                            ret = simulatedAxes[0].ProjectPoint(ret.Point);
                                            SetPosition(ret.Point, originX != null, originY != null, true);
                                            ConstrainedByTertiary(DegreeOfFreedom.Z);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // Replays the false-flagged constraint call once for each cleared slot, starting
                // at the last filled slot and walking back. For example, count 3 with unusedCount
                // 2 calls ConstrainedByTertiary and then ConstrainedBySecondary. This uses count
                // as it was computed before the try.
                if (unusedCount > 0)
                {
                    // Restore the planes, axis or point as orientation modifiers.
                    while (unusedCount-- > 0)
                    {
                        if (count == 3)
                        {
                            ConstrainedByTertiary(false, DegreeOfFreedom.X, DegreeOfFreedom.Y, DegreeOfFreedom.Z);
                        }
                        else if (count == 2)
                        {
                            ConstrainedBySecondary(false, DegreeOfFreedom.X, DegreeOfFreedom.Y, DegreeOfFreedom.Z);
                        }
                        else if (count == 1)
                        {
                            ConstrainedByPrimary(false, DegreeOfFreedom.X, DegreeOfFreedom.Y, DegreeOfFreedom.Z);
                        }
                        --count;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the origin coordinates already set and takes the others from the point. For
        /// example, originX 5 with Y and Z unset and point (1, 2, 3) gives position (5, 2, 3) and
        /// reports Y and Z. All three position flags are passed as true, and if every coordinate
        /// was already set, constrainedBy gets an empty array.
        /// </summary>
        private void ConstrainedByPoint(Action<DegreeOfFreedom[]> constrainedBy, Point3D point)
        {
            // The three flags are captured before SetPosition runs, so the DOF list below is built
            // from the state as it was on entry.
            bool hasX = originX.HasValue;
            bool hasY = originY.HasValue;
            bool hasZ = originZ.HasValue;
            position = new Point3D(
                hasX ? originX.Value : point.X,
                hasY ? originY.Value : point.Y,
                hasZ ? originZ.Value : point.Z);
            SetPosition(position.Value, true, true, true);
            List<DegreeOfFreedom> dofList = new List<DegreeOfFreedom>();
            if (!hasX)
            {
                dofList.Add(DegreeOfFreedom.X);
            }
            if (!hasY)
            {
                dofList.Add(DegreeOfFreedom.Y);
            }
            if (!hasZ)
            {
                dofList.Add(DegreeOfFreedom.Z);
            }
            constrainedBy(dofList.ToArray());
        }

        /// <summary>
        /// Nulls, in place, the simulated features that the DRF excludes for each datum reference,
        /// with index 0, 1 and 2 for primary, secondary and tertiary. Each array therefore needs at
        /// least three entries, and the same six-case table is applied to each reference in turn.
        /// </summary>
        private void RemoveNotRequiredSituationFeatures(
            IDatumReferenceFrame drf,
            IPlane[] planes, ILine[] axes, Point3D?[] points)
        {
            bool onlyPlaneIsNeeded = drf.OnlyPlaneIsNeededFromPrimary;
            bool onlyStraightLineIsNeeded = drf.OnlyStraightLineIsNeededFromPrimary;
            bool onlyPointIsNeeded = drf.OnlyPointIsNeededFromPrimary;

            // When none of the three flags is set, nothing is removed. When all three are set, no
            // branch matches, so nothing is removed either.
            if (onlyPlaneIsNeeded || onlyStraightLineIsNeeded || onlyPointIsNeeded)
            {
                if (!onlyPlaneIsNeeded && !onlyStraightLineIsNeeded && onlyPointIsNeeded)
                {
                    // plane/line/point => point
                    planes[0] = null;
                    axes[0] = null;
                }
                else if (!onlyPlaneIsNeeded && onlyStraightLineIsNeeded && !onlyPointIsNeeded)
                {
                    // plane/line/point => straight line
                    planes[0] = null;
                    points[0] = null;
                }
                else if (!onlyPlaneIsNeeded && onlyStraightLineIsNeeded && onlyPointIsNeeded)
                {
                    // plane/line/point => straight line/point => straignt line
                    planes[0] = null;
                }
                else if (onlyPlaneIsNeeded && !onlyStraightLineIsNeeded && !onlyPointIsNeeded)
                {
                    // plane/line/point => plane
                    axes[0] = null;
                    points[0] = null;
                }
                else if (onlyPlaneIsNeeded && !onlyStraightLineIsNeeded && onlyPointIsNeeded)
                {
                    // plane/line/point => plane/point => plane
                    points[0] = null;
                }
                else if (onlyPlaneIsNeeded && onlyStraightLineIsNeeded && !onlyPointIsNeeded)
                {
                    // plane/line/point => plane/line  => plane
                    axes[0] = null;
                }
            }

            // The secondary flags reuse the same locals, and their cases match the primary ones.
            onlyPlaneIsNeeded = drf.OnlyPlaneIsNeededFromSecondary;
            onlyStraightLineIsNeeded = drf.OnlyStraightLineIsNeededFromSecondary;
            onlyPointIsNeeded = drf.OnlyPointIsNeededFromSecondary;

            if (onlyPlaneIsNeeded || onlyStraightLineIsNeeded || onlyPointIsNeeded)
            {
                if (!onlyPlaneIsNeeded && !onlyStraightLineIsNeeded && onlyPointIsNeeded)
                {
                    planes[1] = null;
                    axes[1] = null;
                }
                else if (!onlyPlaneIsNeeded && onlyStraightLineIsNeeded && !onlyPointIsNeeded)
                {
                    planes[1] = null;
                    points[1] = null;
                }
                else if (!onlyPlaneIsNeeded && onlyStraightLineIsNeeded && onlyPointIsNeeded)
                {
                    // Line plus point clears only the plane, so both the axis and the point are
                    // kept.
                    planes[1] = null;
                }
                else if (onlyPlaneIsNeeded && !onlyStraightLineIsNeeded && !onlyPointIsNeeded)
                {
                    axes[1] = null;
                    points[1] = null;
                }
                else if (onlyPlaneIsNeeded && !onlyStraightLineIsNeeded && onlyPointIsNeeded)
                {
                    // Plane plus point clears only the point, and the axis slot is left as it is.
                    points[1] = null;
                }
                else if (onlyPlaneIsNeeded && onlyStraightLineIsNeeded && !onlyPointIsNeeded)
                {
                    // Plane plus line clears only the axis, and the point slot is left as it is.
                    axes[1] = null;
                }
            }

            // The tertiary reference follows the same table, writing to index 2.
            onlyPlaneIsNeeded = drf.OnlyPlaneIsNeededFromTertiary;
            onlyStraightLineIsNeeded = drf.OnlyStraightLineIsNeededFromTertiary;
            onlyPointIsNeeded = drf.OnlyPointIsNeededFromTertiary;

            if (onlyPlaneIsNeeded || onlyStraightLineIsNeeded || onlyPointIsNeeded)
            {
                if (!onlyPlaneIsNeeded && !onlyStraightLineIsNeeded && onlyPointIsNeeded)
                {
                    planes[2] = null;
                    axes[2] = null;
                }
                else if (!onlyPlaneIsNeeded && onlyStraightLineIsNeeded && !onlyPointIsNeeded)
                {
                    planes[2] = null;
                    points[2] = null;
                }
                else if (!onlyPlaneIsNeeded && onlyStraightLineIsNeeded && onlyPointIsNeeded)
                {
                    planes[2] = null;
                }
                else if (onlyPlaneIsNeeded && !onlyStraightLineIsNeeded && !onlyPointIsNeeded)
                {
                    axes[2] = null;
                    points[2] = null;
                }
                else if (onlyPlaneIsNeeded && !onlyStraightLineIsNeeded && onlyPointIsNeeded)
                {
                    points[2] = null;
                }
                else if (onlyPlaneIsNeeded && onlyStraightLineIsNeeded && !onlyPointIsNeeded)
                {
                    axes[2] = null;
                }
            }

        }
    }
}
