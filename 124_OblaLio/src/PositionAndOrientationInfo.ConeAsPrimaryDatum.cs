/*
 * Works out which directions and degrees of freedom a datum system fixes when a cone is its
 * primary datum. The method places the position at the primary simulated point and takes the
 * primary axis direction as dirZ. It charges X, Y, Z, U and V to the primary datum, then branches
 * on the datum combination type. Each branch looks for a secondary or tertiary feature whose
 * direction is not parallel to the axis; when one is found, W is charged to that datum and dirX is
 * set to dirZ crossed with that direction. At the end, dirY is set to dirZ crossed with dirX when
 * both are nonzero, and overConstrained is set case by case.
 */
using System;
using OblaLio.Geometry;
namespace OblaLio {
    /// <summary>Defines position and orientation of simulated datum system as a set of known degrees of freedom.</summary>
    internal partial class PositionAndOrientationInfo {
        /// <summary>X direction, this value is set to zero direction if simulated datum system can't constrain the orientation to this axis.</summary>
        internal Nullable<Direction> dirX;
        /// <summary>Y direction, this value is set to zero direction if simulated datum system can't constrain the orientation to this axis.</summary>
        internal Nullable<Direction> dirY;
        /// <summary>Z direction, this value is set to zero direction if simulated datum system can't constrain the orientation to this axis.</summary>
        internal Nullable<Direction> dirZ;
        /// <summary>True if the simulated datum system over constrains the position (assuming the system is minimaly sized and can constrain the position).</summary>
        internal Nullable<bool> overConstrained;
        /// <summary>Simulates cone datum system under the assumption that it is designed to be 45 degree cone.</summary>
        /// <param name="simulatedPlanes">Simulated planes, they are modified by the Simulate function.</param>
        /// <param name="simulatedAxes">Simulated axes, they are modified by the Simulate function.</param>
        /// <param name="simulatedPoints">Simulated points, they are modified by the Simulate function.</param>
        /// <param name="orientationConstraintOnly">Elements of this array are true, when the arguments of the corresponding simulated datum objects are oriented to the selected datum objects.</param>
        private void Table_4_6_ConeAsPrimaryDatum(SimulatedDatums<IPlane> simulatedPlanes, SimulatedDatums<ILine> simulatedAxes,
        SimulatedDatums<Nullable<Point3D>> simulatedPoints, bool[] orientationConstraintOnly) {
            // The point in slot Datum.Zero must hold a value, because Nullable.Value throws
            // InvalidOperationException when it is empty. The same holds for every other point
            // slot that a branch below reads with .Value.
            SetPosition(simulatedPoints[(int)Datum.Zero].Value, true, true, true);
            // dirX and dirY start as Direction.Zero so that the IsZero checks below can tell
            // whether the secondary datum already fixed dirX before a tertiary datum is tried. The
            // same start value lets dirY be derived only at the end.
            dirX = Direction.Zero;
            dirY = Direction.Zero;
            // dirZ is the primary axis direction, and every cross product below starts from it, so
            // any dirX that is computed is perpendicular to the primary axis.
            dirZ = simulatedAxes[(int)Datum.Zero].Direction;
            // The flag defaults to false, and only some branches set it to true, so any
            // combination not listed keeps it false.
            overConstrained = false;
            // Five degrees are charged to the primary datum here, and W is the only one the
            // branches below hand to a secondary or tertiary datum.
            ConstrainedByPrimary(new DegreeOfFreedom[] { DegreeOfFreedom.X, DegreeOfFreedom.Y, DegreeOfFreedom.Z, DegreeOfFreedom.U, DegreeOfFreedom.V });
            // The branch depends on the combination type reported for the three slots. A type with
            // no matching label, like the bare Cone case, leaves dirX zero and W unassigned,
            // because the switch has no default.
            switch (GetDatumSystemTypeFromSimulatedDatums(simulatedPlanes, simulatedAxes, simulatedPoints)) {
                case DatumSystemType.ConePoint:
                    // The offset from the axis origin to the secondary point is turned into a
                    // direction only when the two points differ. For example, an axis along
                    // (0,0,1) through the origin and a point at (1,0,0) give dir (1,0,0), and dirX
                    // becomes (0,0,1)×(1,0,0) = (0,1,0).
                    if (simulatedPoints[(int)Datum.One].Value != simulatedAxes[(int)Datum.Zero].Origin) {
                        Direction dir = (simulatedPoints[(int)Datum.One].Value - simulatedAxes[(int)Datum.Zero].Origin).Direction;
                        // A point lying on the axis line gives a direction parallel to dirZ, and
                        // the cross product of the two would be zero. In that case W stays
                        // unassigned and, in this two-datum case, overConstrained stays false.
                        if (!dir.IsParallelTo(dirZ.Value)) {
                            dirX = Vector.Cross(dirZ.Value, dir).Direction;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                    }
                    break;
                // The secondary point is tried first. When it fixes W, the case is marked over
                // constrained even though a tertiary point is also present.
                case DatumSystemType.ConePointPoint:
                    if (simulatedPoints[(int)Datum.One].Value != simulatedAxes[(int)Datum.Zero].Origin) {
                        Direction dirOne = (simulatedPoints[(int)Datum.One].Value - simulatedAxes[(int)Datum.Zero].Origin).Direction;
                        if (!dirOne.IsParallelTo(dirZ.Value)) {
                            dirX = Vector.Cross(dirZ.Value, dirOne).Direction;
                            overConstrained = true;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                    }
                    // The tertiary point is used only when the secondary point left dirX zero,
                    // which happens when that point coincides with the origin or lies on the axis.
                    // This fallback does not set overConstrained.
                    if (dirX.Value.IsZero) {
                        if (simulatedPoints[(int)Datum.Two].Value != simulatedAxes[(int)Datum.Zero].Origin) {
                            Direction dirTwo = (simulatedPoints[(int)Datum.Two].Value - simulatedAxes[(int)Datum.Zero].Origin).Direction;
                            if (!dirTwo.IsParallelTo(dirZ.Value)) {
                                dirX = Vector.Cross(dirZ.Value, dirTwo).Direction;
                                ConstrainedByTertiary(DegreeOfFreedom.W);
                            }
                        }
                    }
                    break;
                // The secondary point is handled the same way as in ConePointPoint, including the
                // over constrained mark.
                case DatumSystemType.ConePointAxis:
                    if (simulatedPoints[(int)Datum.One].Value != simulatedAxes[(int)Datum.Zero].Origin) {
                        Direction dirOne = (simulatedPoints[(int)Datum.One].Value - simulatedAxes[(int)Datum.Zero].Origin).Direction;
                        if (!dirOne.IsParallelTo(dirZ.Value)) {
                            dirX = Vector.Cross(dirZ.Value, dirOne).Direction;
                            overConstrained = true;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                    }
                    // The tertiary axis counts only when CompareLines reports Overlap with the
                    // primary axis. A tertiary axis that is not parallel gives dirX from its own
                    // direction. A parallel one gives dirX from the offset between the two
                    // origins: a primary along (0,0,1) at the origin and a parallel axis through
                    // (2,0,0) give an offset direction of (-1,0,0), so dirX = (0,-1,0).
                    if (dirX.Value.IsZero && Line.CompareLines(simulatedAxes[(int)Datum.Zero], simulatedAxes[(int)Datum.Two]) == GeometryComparison.Overlap) {
                        if (!simulatedAxes[(int)Datum.Zero].Direction.IsParallelTo(simulatedAxes[(int)Datum.Two].Direction)) {
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[(int)Datum.Two].Direction).Direction;
                        } else {
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[(int)Datum.Zero].Origin - simulatedAxes[(int)Datum.Two].Origin).Direction).Direction;
                        }
                        // In this branch, W is charged to the tertiary datum whichever of the two
                        // dirX formulas was used.
                        ConstrainedByTertiary(DegreeOfFreedom.W);
                    }
                    break;
                case DatumSystemType.ConePointPlane:
                    if (simulatedPoints[(int)Datum.One].Value != simulatedAxes[(int)Datum.Zero].Origin) {
                        Direction dir = (simulatedPoints[(int)Datum.One].Value - simulatedAxes[(int)Datum.Zero].Origin).Direction;
                        if (!dir.IsParallelTo(dirZ.Value)) {
                            dirX = Vector.Cross(dirZ.Value, dir).Direction;
                            overConstrained = true;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                    }
                    // The plane's Direction stands in for a feature direction. A plane whose
                    // Direction is parallel to the axis would give a zero cross product, so it is
                    // skipped.
                    if (dirX.Value.IsZero) {
                        if (!simulatedAxes[(int)Datum.Zero].Direction.IsParallelTo(simulatedPlanes[(int)Datum.Two].Direction)) {
                            dirX = Vector.Cross(dirZ.Value, simulatedPlanes[(int)Datum.Two].Direction).Direction;
                            ConstrainedByTertiary(DegreeOfFreedom.W);
                        }
                    }
                    break;
                case DatumSystemType.ConePointCone:
                    if (simulatedPoints[(int)Datum.One].Value != simulatedAxes[(int)Datum.Zero].Origin) {
                        Direction dirOne = (simulatedPoints[(int)Datum.One].Value - simulatedAxes[(int)Datum.Zero].Origin).Direction;
                        if (!dirOne.IsParallelTo(dirZ.Value)) {
                            dirX = Vector.Cross(dirZ.Value, dirOne).Direction;
                            overConstrained = true;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                    }
                    // The tertiary rule is the same as in ConePointAxis, except that W is charged
                    // to the tertiary datum before dirX is computed rather than after.
                    if (dirX.Value.IsZero && Line.CompareLines(simulatedAxes[(int)Datum.Zero], simulatedAxes[(int)Datum.Two]) == GeometryComparison.Overlap) {
                        ConstrainedByTertiary(DegreeOfFreedom.W);
                        if (!simulatedAxes[(int)Datum.Zero].Direction.IsParallelTo(simulatedAxes[(int)Datum.Two].Direction)) {
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[(int)Datum.Two].Direction).Direction;
                        } else {
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[(int)Datum.Zero].Origin - simulatedAxes[(int)Datum.Two].Origin).Direction).Direction;
                        }
                    }
                    break;
                case DatumSystemType.ConeAxis:
                case DatumSystemType.ConeCone:
                    // For a two-datum axis or cone system, the secondary axis must overlap the
                    // primary. W is charged only when the resulting dirX is nonzero, so a zero
                    // result, such as one from parallel axes with a zero origin offset, leaves W
                    // unassigned.
                    if (Line.CompareLines(simulatedAxes[(int)Datum.Zero], simulatedAxes[(int)Datum.One]) == GeometryComparison.Overlap) {
                        if (!simulatedAxes[(int)Datum.Zero].Direction.IsParallelTo(simulatedAxes[(int)Datum.One].Direction)) {
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[(int)Datum.One].Direction).Direction;
                        } else {
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[(int)Datum.Zero].Origin - simulatedAxes[(int)Datum.One].Origin).Direction).Direction;
                        }
                        if (!dirX.Value.IsZero) {
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                    }
                    break;
                case DatumSystemType.ConeAxisPoint:
                case DatumSystemType.ConeConePoint:
                    // An overlapping secondary axis fixes W and marks the case over constrained.
                    // Otherwise the tertiary point is tried the same way as the secondary point in
                    // ConePoint, and it is also marked over constrained when it fixes W.
                    if (Line.CompareLines(simulatedAxes[(int)Datum.Zero], simulatedAxes[(int)Datum.One]) == GeometryComparison.Overlap) {
                        overConstrained = true;
                        ConstrainedBySecondary(DegreeOfFreedom.W);
                        if (!simulatedAxes[(int)Datum.Zero].Direction.IsParallelTo(simulatedAxes[(int)Datum.One].Direction)) {
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[(int)Datum.One].Direction).Direction;
                        } else {
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[(int)Datum.Zero].Origin - simulatedAxes[(int)Datum.One].Origin).Direction).Direction;
                        }
                    } else if (simulatedPoints[(int)Datum.Two].Value != simulatedAxes[(int)Datum.Zero].Origin) {
                        Direction dir = (simulatedPoints[(int)Datum.Two].Value - simulatedAxes[(int)Datum.Zero].Origin).Direction;
                        if (!dir.IsParallelTo(dirZ.Value)) {
                            dirX = Vector.Cross(dirZ.Value, dir).Direction;
                            overConstrained = true;
                            ConstrainedByTertiary(DegreeOfFreedom.W);
                        }
                    }
                    break;
                case DatumSystemType.ConeAxisAxis:
                case DatumSystemType.ConeAxisCone:
                case DatumSystemType.ConeConeAxis:
                case DatumSystemType.ConeConeCone:
                    // All four combinations share this branch: the secondary axis is tried first
                    // and the tertiary axis second, and either branch marks the case over
                    // constrained. When neither axis overlaps the primary, W and dirX stay
                    // unassigned.
                    if (Line.CompareLines(simulatedAxes[(int)Datum.Zero], simulatedAxes[(int)Datum.One]) == GeometryComparison.Overlap) {
                        if (!simulatedAxes[(int)Datum.Zero].Direction.IsParallelTo(simulatedAxes[(int)Datum.One].Direction)) {
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[(int)Datum.One].Direction).Direction;
                        } else {
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[(int)Datum.Zero].Origin - simulatedAxes[(int)Datum.One].Origin).Direction).Direction;
                        }
                        ConstrainedBySecondary(DegreeOfFreedom.W);
                        overConstrained = true;
                    } else if (Line.CompareLines(simulatedAxes[(int)Datum.Zero], simulatedAxes[(int)Datum.Two]) == GeometryComparison.Overlap) {
                        if (!simulatedAxes[(int)Datum.Zero].Direction.IsParallelTo(simulatedAxes[(int)Datum.Two].Direction)) {
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[(int)Datum.Two].Direction).Direction;
                        } else {
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[(int)Datum.Zero].Origin - simulatedAxes[(int)Datum.Two].Origin).Direction).Direction;
                        }
                        ConstrainedByTertiary(DegreeOfFreedom.W);
                        overConstrained = true;
                    }
                    break;
                case DatumSystemType.ConeAxisPlane:
                case DatumSystemType.ConeConePlane:
                    // The secondary axis is tried first. The tertiary plane is the fallback and
                    // counts only when its Direction is not parallel to the primary axis. Both
                    // paths mark the case over constrained.
                    if (Line.CompareLines(simulatedAxes[(int)Datum.Zero], simulatedAxes[(int)Datum.One]) == GeometryComparison.Overlap) {
                        if (!simulatedAxes[(int)Datum.Zero].Direction.IsParallelTo(simulatedAxes[(int)Datum.One].Direction)) {
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[(int)Datum.One].Direction).Direction;
                        } else {
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[(int)Datum.Zero].Origin - simulatedAxes[(int)Datum.One].Origin).Direction).Direction;
                        }
                        ConstrainedBySecondary(DegreeOfFreedom.W);
                        overConstrained = true;
                    } else if (!simulatedAxes[(int)Datum.Zero].Direction.IsParallelTo(simulatedPlanes[(int)Datum.Two].Direction)) {
                        dirX = Vector.Cross(dirZ.Value, simulatedPlanes[(int)Datum.Two].Direction).Direction;
                        ConstrainedByTertiary(DegreeOfFreedom.W);
                        overConstrained = true;
                    }
                    break;
                case DatumSystemType.ConePlane:
                    // With only a secondary plane, fixing W through a non-parallel plane direction
                    // already sets overConstrained to true, unlike the two-datum ConeAxis case.
                    if (!simulatedAxes[(int)Datum.Zero].Direction.IsParallelTo(simulatedPlanes[(int)Datum.One].Direction)) {
                        dirX = Vector.Cross(dirZ.Value, simulatedPlanes[(int)Datum.One].Direction).Direction;
                        ConstrainedBySecondary(DegreeOfFreedom.W);
                        overConstrained = true;
                    }
                    break;
                case DatumSystemType.ConePlanePoint:
                    // A secondary plane that is not parallel to the axis fixes W. Otherwise the
                    // tertiary point is tried as in ConePoint, and this fallback leaves
                    // overConstrained false.
                    if (!simulatedAxes[(int)Datum.Zero].Direction.IsParallelTo(simulatedPlanes[(int)Datum.One].Direction)) {
                        dirX = Vector.Cross(dirZ.Value, simulatedPlanes[(int)Datum.One].Direction).Direction;
                        ConstrainedBySecondary(DegreeOfFreedom.W);
                        overConstrained = true;
                    } else if (simulatedPoints[(int)Datum.Two].Value != simulatedAxes[(int)Datum.Zero].Origin) {
                        Direction dir = (simulatedPoints[(int)Datum.Two].Value - simulatedAxes[(int)Datum.Zero].Origin).Direction;
                        if (!dir.IsParallelTo(dirZ.Value)) {
                            dirX = Vector.Cross(dirZ.Value, dir).Direction;
                            ConstrainedByTertiary(DegreeOfFreedom.W);
                        }
                    }
                    break;
                case DatumSystemType.ConePlaneAxis:
                case DatumSystemType.ConePlaneCone:
                    // The secondary plane is tried first, and the tertiary axis, handled as in
                    // ConePointAxis, is the fallback. Both paths mark the case over constrained.
                    if (!simulatedAxes[(int)Datum.Zero].Direction.IsParallelTo(simulatedPlanes[(int)Datum.One].Direction)) {
                        overConstrained = true;
                        dirX = Vector.Cross(dirZ.Value, simulatedPlanes[(int)Datum.One].Direction).Direction;
                        ConstrainedBySecondary(DegreeOfFreedom.W);
                    } else if (Line.CompareLines(simulatedAxes[(int)Datum.Zero], simulatedAxes[(int)Datum.Two]) == GeometryComparison.Overlap) {
                        if (!simulatedAxes[(int)Datum.Zero].Direction.IsParallelTo(simulatedAxes[(int)Datum.Two].Direction)) {
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[(int)Datum.Two].Direction).Direction;
                        } else {
                            dirX = Vector.Cross(dirZ.Value, (simulatedAxes[(int)Datum.Zero].Origin - simulatedAxes[(int)Datum.Two].Origin).Direction).Direction;
                        }
                        ConstrainedByTertiary(DegreeOfFreedom.W);
                        overConstrained = true;
                    }
                    break;
                case DatumSystemType.ConePlanePlane:
                    // The secondary plane is tried first and the tertiary plane second, each only
                    // when its Direction is not parallel to the primary axis. Either one sets
                    // overConstrained.
                    if (!simulatedAxes[(int)Datum.Zero].Direction.IsParallelTo(simulatedPlanes[(int)Datum.One].Direction)) {
                        overConstrained = true;
                        dirX = Vector.Cross(dirZ.Value, simulatedPlanes[(int)Datum.One].Direction).Direction;
                        ConstrainedBySecondary(DegreeOfFreedom.W);
                    } else if (!simulatedAxes[(int)Datum.Zero].Direction.IsParallelTo(simulatedPlanes[(int)Datum.Two].Direction)) {
                        overConstrained = true;
                        dirX = Vector.Cross(dirZ.Value, simulatedPlanes[(int)Datum.Two].Direction).Direction;
                        ConstrainedByTertiary(DegreeOfFreedom.W);
                    }
                    break;
                // A cone alone keeps only the five degrees charged above, and it leaves dirX, dirY
                // and W unset.
                case DatumSystemType.Cone:
                    break;
            }
            // dirY completes the frame as dirZ × dirX. With the earlier example, dirX = (0,1,0)
            // gives dirY = (0,0,1)×(0,1,0) = (-1,0,0). If dirZ or dirX is zero, dirY stays
            // Direction.Zero, so an unfixed W leaves both dirX and dirY zero.
            if(dirY.Value.IsZero) {
                if (!dirZ.Value.IsZero && !dirX.Value.IsZero) {
                    dirY = Vector.Cross(dirZ.Value, dirX.Value).Direction;
                }
            }
        }
    }
}
