/*
 * Builds a datum reference frame for a datum system whose primary datum is a plane, writing the
 * origin, the axis directions and the degrees of freedom each datum removes into fields shared by
 * the partial class. The primary plane's origin and normal seed the position and dirZ and take Z,
 * U and V. The datum system type, worked out from the three simulated datum collections, then
 * selects one switch branch that refines the origin by projection or intersection, picks dirX, and
 * gives X, Y and W to the secondary or tertiary datum. Index 0 is the primary slot, 1 the
 * secondary and 2 the tertiary, and a cone is read from both the point and the axis collection at
 * its slot. After the switch, dirY is completed from dirZ and dirX.
 */
using System;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// To be set in class GeometryLibrary.
    /// </summary>
    internal partial class PositionAndOrientationInfo
    {
        /// <summary>
        /// 20180329 Position Constraint Table to deal with the possible DatumSystemTypes.
        /// 20180403 Orientation Table.
        /// 20180404 Right-hand Rule Orientation Table.
        /// 20180405 To deal with Cone or Plane pure datum generated Bug.
        /// 20180406 1. To fix Exceptions encountered by some models...
        /// Exception 1: Part 4 Model 4
        /// Exception 2: Part 4 Model 8 System 2
        /// Exception 3: Part 4 Model 27 System 1
        /// Exception 4: Part 4 Model 32 System 1
        /// Exception 5: Part 4 Model 32 System 2
        /// </summary>
        /// <param name="simulatedPlanes"></param>
        /// <param name="simulatedAxes"></param>
        /// <param name="simulatedPoints"></param>
        /// <param name="orientationConstraintOnly"></param>
        private void Table_4_4_PlaneAsPrimaryDatum(SimulatedDatums<IPlane> simulatedPlanes, SimulatedDatums<ILine> simulatedAxes, SimulatedDatums<Point3D?> simulatedPoints, bool[] orientationConstraintOnly)
        {
            // The primary plane's own origin is the starting position, with only the third flag
            // set. In the PlanePlaneCone branch these flags line up with originX, originY and
            // originZ, so only the Z coordinate counts as fixed until a later datum sets the other
            // two.
            SetPosition(simulatedPlanes[0].Origin, false, false, true);
            // Both in-plane axes are reset to zero on every call, so nothing from an earlier datum
            // system survives. The later branches and the final dirY step test IsZero to tell
            // whether a datum has supplied an orientation yet.
            dirX = Direction.Zero;
            dirY = Direction.Zero;
            // The plane normal becomes the frame's Z axis, and every dirX below is built
            // perpendicular to it or inside the plane.
            dirZ = simulatedPlanes[0].Direction;
            // Cleared here so that only the branch chosen for this call can raise it.
            overConstrained = false;
            // The primary plane removes translation along its normal and the two tilts, leaving X,
            // Y and W for the secondary and tertiary datums to claim.
            ConstrainedByPrimary(DegreeOfFreedom.Z, DegreeOfFreedom.U, DegreeOfFreedom.V);

            // Simulate the situations where Plane (pure datum) is the first datum.
            DatumSystemType datumSystemType = GetDatumSystemTypeFromSimulatedDatums(simulatedPlanes, simulatedAxes, simulatedPoints);

            // Set the position and direction from the primary datum, i.e. the Plane.
            switch (datumSystemType)
            {
                // A point secondary fixes the in-plane position but no rotation, so W stays free.
                case DatumSystemType.PlanePoint:
                    {
                        // Projecting the point along the plane normal keeps Z on the primary plane
                        // while taking the point's in-plane coordinates.
                        ISurfaceEvaluation eval = simulatedPlanes[0].ProjectPoint(simulatedPoints[1].Value);
                        SetPosition(eval.Point, true, true, true);
                        ConstrainedBySecondary(DegreeOfFreedom.X, DegreeOfFreedom.Y);
                        break;
                    }
                    
                // Same as PlanePoint for the origin; the second point may add the rotation.
                case DatumSystemType.PlanePointPoint:
                    {
                        ISurfaceEvaluation eval = simulatedPlanes[0].ProjectPoint(simulatedPoints[1].Value);
                        SetPosition(eval.Point, true, true, true);
                        ConstrainedBySecondary(DegreeOfFreedom.X, DegreeOfFreedom.Y);
                        // Two coincident points give no direction, so dirX stays zero and W stays
                        // free.
                        if (simulatedPoints[1].Value != simulatedPoints[2].Value)
                        {
                            // The vector from point 2 to point 1 sets the line about which the
                            // frame's X axis is turned.
                            var dirP1P2 = (simulatedPoints[1].Value - simulatedPoints[2].Value).Direction;
                            Direction dirScP = simulatedPlanes[0].Direction;
                            // If the two points are stacked along the normal, their difference has
                            // no in-plane component and cannot fix a rotation.
                            if (!dirScP.IsParallelTo(dirP1P2))
                            {
                                // Z crossed with the point-to-point direction lies in the plane
                                // and is perpendicular to that direction. For example, with dirZ =
                                // (0,0,1) and P1 − P2 = (0,2,0), the direction (0,1,0) gives Z ×
                                // (0,1,0) = (−1,0,0), so dirX = (−1,0,0).
                                dirX = Vector.Cross(dirZ.Value, dirP1P2).Direction;
                                ConstrainedByTertiary(DegreeOfFreedom.W);
                            }
                        }
                        break;
                    }
                    
                // A point secondary fixes X and Y; the tertiary axis may then fix W.
                case DatumSystemType.PlanePointAxis:
                    {
                        ISurfaceEvaluation eval = simulatedPlanes[0].ProjectPoint(simulatedPoints[1].Value);
                        SetPosition(eval.Point, true, true, true);
                        ConstrainedBySecondary(DegreeOfFreedom.X, DegreeOfFreedom.Y);
                        var dirSc = simulatedPlanes[0].Direction;
                        // An axis parallel to the normal meets the plane at one point, so it can
                        // only give a direction from the origin to that point.
                        if (dirSc.IsParallelTo(simulatedAxes[2].Direction))
                        {
                            // The foot of the axis on the plane, measured against the origin
                            // already taken from the point.
                            Point3D point3D = simulatedPlanes[0].ProjectPoint(simulatedAxes[2].Origin).Point;
                            // If the axis passes through the origin there is no direction to take,
                            // and dirX stays zero.
                            if (position != point3D)
                            {
                                dirX = (point3D - position.Value).Direction;
                            }
                        }
                        else
                        {
                            // An oblique or lying axis is flattened onto the plane between
                            // parameters 0 and 1. The segment's start-to-end direction is the
                            // axis's in-plane heading.
                            var crv = Line.ProjectToPlane(simulatedAxes[2], new Interval(0, 1), simulatedPlanes[0]);
                            dirX = (crv.EndPoint - crv.StartPoint).Direction;
                        }
                        // W is given to the tertiary axis only when one of the two paths produced
                        // a non-zero dirX.
                        if (!dirX.Value.IsZero)
                        {
                            ConstrainedByTertiary(DegreeOfFreedom.W);
                        }
                        break;
                    }
                    
                // Point secondary for the origin; a tertiary plane that is not parallel to the
                // primary plane fixes the rotation.
                case DatumSystemType.PlanePointPlane:
                    {
                        ISurfaceEvaluation eval = simulatedPlanes[0].ProjectPoint(simulatedPoints[1].Value);
                        SetPosition(eval.Point, true, true, true);
                        ConstrainedBySecondary(DegreeOfFreedom.X, DegreeOfFreedom.Y);
                        // Parallel planes cross nowhere, so a tertiary plane parallel to the
                        // primary one leaves W free.
                        if (!simulatedPlanes[0].Direction.IsParallelTo(simulatedPlanes[2].Direction))
                        {
                            // Z crossed with the tertiary normal runs along the line where the two
                            // planes meet, so X follows that intersection line.
                            dirX = Vector.Cross(dirZ.Value, simulatedPlanes[2].Direction).Direction;
                            ConstrainedByTertiary(DegreeOfFreedom.W);
                        }
                        break;
                    }

                // Origin from the point secondary; the tertiary cone is read through its axis at
                // slot 2 and its position at slot 1 is not used here.
                case DatumSystemType.PlanePointCone:
                    {
                        ISurfaceEvaluation eval = simulatedPlanes[0].ProjectPoint(simulatedPoints[1].Value);
                        SetPosition(eval.Point, true, true, true);
                        ConstrainedBySecondary(DegreeOfFreedom.X, DegreeOfFreedom.Y);
                        // A cone axis that is not parallel to the normal gives the rotation
                        // directly as Z crossed with the axis direction.
                        if (!simulatedPlanes[0].Direction.IsParallelTo(simulatedAxes[2].Direction))
                        {
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[2].Direction).Direction;
                            ConstrainedByTertiary(DegreeOfFreedom.W);
                        }
                        else
                        {
                            // When the cone axis is parallel to the normal, the rotation comes
                            // from the offset between the point secondary and the cone's axis
                            // origin. Coincident points give nothing.
                            if (simulatedPoints[1].Value != simulatedAxes[2].Origin)
                            {
                                var dirP1P2 = (simulatedPoints[1].Value - simulatedAxes[2].Origin).Direction;
                                // An offset that runs along the normal has no in-plane part, so no
                                // rotation is taken.
                                if (!dirP1P2.IsParallelTo(dirZ.Value))
                                {
                                    dirX = Vector.Cross(dirZ.Value, dirP1P2).Direction;
                                    ConstrainedByTertiary(DegreeOfFreedom.W);
                                }
                            }
                        }
                        break;
                    }
                    
                // An axis secondary is handled by how it sits against the primary normal: lying
                // parallel to the plane, standing along the normal, or oblique.
                case DatumSystemType.PlaneAxis:
                    {
                        // An axis lying parallel to the plane pins the frame across the axis and
                        // its heading, but not along it.
                        if (simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedAxes[1].Direction))
                        {
                            // The X flag is passed false because sliding along the lying axis is
                            // still free; the secondary takes Y and W only.
                            SetPosition(simulatedPlanes[0].ProjectPoint(simulatedAxes[1].Origin).Point, false, true, true);
                            dirX = simulatedAxes[1].Direction;
                            ConstrainedBySecondary(DegreeOfFreedom.Y, DegreeOfFreedom.W);
                        }
                        else if (simulatedPlanes[0].Direction.IsParallelTo(simulatedAxes[1].Direction))
                        {
                            // An axis standing along the normal touches the plane at a single
                            // point. It fixes X and Y like a point, and spinning about it stays
                            // free.
                            SetPosition(simulatedPlanes[0].ProjectPoint(simulatedAxes[1].Origin).Point, true, true, true);
                            ConstrainedBySecondary(DegreeOfFreedom.X, DegreeOfFreedom.Y);
                        }
                        else
                        {
                            // An oblique axis pierces the plane once; that piercing point becomes
                            // the origin.
                            SetPosition(Plane.IntersectPlaneAndLine(simulatedPlanes[0], simulatedAxes[1]).Point, true, true, true);
                            // The axis flattened onto the plane gives its in-plane heading as
                            // dirX, so this one secondary takes X, Y and W together.
                            var crv = Line.ProjectToPlane(simulatedAxes[1], new Interval(0, 1), simulatedPlanes[0]);
                            dirX = (crv.EndPoint - crv.StartPoint).Direction;
                            ConstrainedBySecondary(DegreeOfFreedom.X, DegreeOfFreedom.Y, DegreeOfFreedom.W);
                        }
                        break;
                    }

                // Axis secondary with a point tertiary; what the point may still fix depends on
                // what the axis already took.
                case DatumSystemType.PlaneAxisPoint:
                    {
                        // Only an axis that is not lying in the plane direction can pierce it and
                        // give a point.
                        if (!simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedAxes[1].Direction))
                        {
                            ICurveEvaluation eval = Plane.IntersectPlaneAndLine(simulatedPlanes[0], simulatedAxes[1]);
                            // A null intersection leaves the origin flags as the primary set them,
                            // and the IsOriginFullyConstrained tests below then send control to
                            // the point tertiary.
                            if (eval != null)
                            {
                                SetPosition(eval.Point, true, true, true);
                                ConstrainedBySecondary(DegreeOfFreedom.X, DegreeOfFreedom.Y);
                            }
                        }
                        // Any axis not along the normal gives a rotation: Z crossed with it lies
                        // in the plane and is perpendicular to its heading.
                        if (!simulatedPlanes[0].Direction.IsParallelTo(simulatedAxes[1].Direction))
                        {
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[1].Direction).Direction;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                        // An oblique axis has fixed both the origin and the rotation; the point
                        // has nothing left to fix, so the system is flagged and break leaves the
                        // switch. The dirY step after the switch still runs.
                        if (IsOriginFullyConstrained)
                        {
                            if (!dirX.Value.IsZero)
                            {
                                overConstrained = true;
                                break;
                            }
                        }
                        // Reached when the axis lies parallel to the plane (no piercing point), so
                        // only the tertiary point can say where along the axis the origin sits.
                        if (!IsOriginFullyConstrained)
                        {
                            // Projecting parameters 0 to 1 of the axis onto the plane gives a
                            // segment whose start is on the primary plane and whose direction is
                            // the axis heading in that plane.
                            ITrimmedCurve tCurve = Line.ProjectToPlane(simulatedAxes[1], new Interval(0, 1), simulatedPlanes[0]);
                            Point3D point = tCurve.StartPoint; // Is on SimulatedPlane_0.
                            Line line = new Line(point, (tCurve.EndPoint - tCurve.StartPoint).Direction);

                            // Recomputed from the projected line so that dirX is perpendicular to
                            // the in-plane copy of the axis.
                            dirX = Vector.Cross(dirZ.Value, line.Direction).Direction;
                            ConstrainedBySecondary(DegreeOfFreedom.W);

                            // Dropping the tertiary point onto the projected axis line gives the
                            // origin on that line, closest to the point.
                            SetPosition(line.ProjectPoint(simulatedPoints[2].Value).Point, true, true, true);
                            ConstrainedByTertiary(DegreeOfFreedom.X, DegreeOfFreedom.Y);
                        }
                        else if (simulatedPoints[2].Value != simulatedAxes[1].Origin)
                        {
                            // Reached when the origin is fixed but dirX is still zero, which means
                            // the axis stands along the normal. The direction from the point to
                            // the axis origin then supplies the rotation.
                            Direction dirPoint_P2toAxisOrigin = (simulatedAxes[1].Origin - simulatedPoints[2].Value).Direction;
                            if (!simulatedPlanes[0].Direction.IsParallelTo(dirPoint_P2toAxisOrigin))
                            {
                                dirX = Vector.Cross(dirZ.Value, dirPoint_P2toAxisOrigin).Direction;
                                ConstrainedByTertiary(DegreeOfFreedom.W);
                            }
                        }
                        
                        break;
                    }

                // Two axes: the secondary axis is handled as in PlaneAxis, then the tertiary axis
                // fills what is left.
                case DatumSystemType.PlaneAxisAxis:
                    {
                        // Same three-way split as PlaneAxis: lying, standing or oblique secondary
                        // axis.
                        if (simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedAxes[1].Direction))
                        {
                            SetPosition(simulatedPlanes[0].ProjectPoint(simulatedAxes[1].Origin).Point, false, true, true);
                            dirX = simulatedAxes[1].Direction;
                            ConstrainedBySecondary(DegreeOfFreedom.Y, DegreeOfFreedom.W);
                        }
                        else if (simulatedPlanes[0].Direction.IsParallelTo(simulatedAxes[1].Direction))
                        {
                            SetPosition(simulatedPlanes[0].ProjectPoint(simulatedAxes[1].Origin).Point, true, true, true);
                            ConstrainedBySecondary(DegreeOfFreedom.X, DegreeOfFreedom.Y);
                        }
                        else
                        {
                            SetPosition(Plane.IntersectPlaneAndLine(simulatedPlanes[0], simulatedAxes[1]).Point, true, true, true);
                            var crv = Line.ProjectToPlane(simulatedAxes[1], new Interval(0, 1), simulatedPlanes[0]);
                            dirX = (crv.EndPoint - crv.StartPoint).Direction;
                            ConstrainedBySecondary(DegreeOfFreedom.X, DegreeOfFreedom.Y, DegreeOfFreedom.W);
                        }
                        // An oblique secondary axis already fixed everything, so a tertiary axis
                        // over-constrains and break leaves the switch at once.
                        if (IsOriginFullyConstrained)
                        {
                            if (!dirX.Value.IsZero)
                            {
                                overConstrained = true;
                                break;
                            }
                        }
                        if (!IsOriginFullyConstrained)
                        {
                            // Origin not yet fixed means the secondary axis lies parallel to the
                            // plane; a tertiary axis that pierces the plane gives a point to
                            // locate the origin along it.
                            if (!simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedAxes[2].Direction))
                            {
                                // The piercing point of the tertiary axis is dropped onto the line
                                // through the current origin along the secondary axis, so only the
                                // coordinate along that axis changes.
                                position = new Line(position.Value, simulatedAxes[1].Direction).ProjectPoint(Plane.IntersectPlaneAndLine(simulatedPlanes[0], simulatedAxes[2]).Point).Point;
                                SetPosition(position.Value, true, true, true);
                                ConstrainedByTertiary(DegreeOfFreedom.X);
                            }
                            else if (!simulatedAxes[1].Direction.IsParallelTo(simulatedAxes[2].Direction))
                            {
                                // Both axes lie parallel to the plane and are not parallel to each
                                // other, so their in-plane copies, built through their projected
                                // origins, cross at one point.
                                Line line_Axis1_ProjectedToPlane1 = new Line(simulatedPlanes[0].ProjectPoint(simulatedAxes[1].Origin).Point, simulatedAxes[1].Direction);
                                Line line_Axis2_ProjectedToPlane1 = new Line(simulatedPlanes[0].ProjectPoint(simulatedAxes[2].Origin).Point, simulatedAxes[2].Direction);

                                // This plane holds the first projected line and the Z direction,
                                // because its normal is perpendicular to both; cutting the second
                                // line with it finds where the two copies cross.
                                var plane1 = new Plane(line_Axis1_ProjectedToPlane1.Origin, Vector.Cross(dirZ.Value, line_Axis1_ProjectedToPlane1.Direction).Direction);

                                // The crossing point is dropped onto the secondary axis line
                                // through the origin, giving the X location that the tertiary axis
                                // adds.
                                position = new Line(position.Value, simulatedAxes[1].Direction).ProjectPoint(Plane.IntersectPlaneAndLine(plane1, line_Axis2_ProjectedToPlane1).Point).Point;
                                SetPosition(position.Value, true, true, true);
                                ConstrainedByTertiary(DegreeOfFreedom.X);
                            }                           
                        }
                        else if (Line.CompareLines(simulatedAxes[1], simulatedAxes[2]) == (GeometryComparison)3)
                        {
                            // Reached only when the origin is fixed with dirX still zero, and
                            // Line.CompareLines returns the value 3 for the two axes. Parallel
                            // axes give the direction between their projected origins.
                            if (simulatedAxes[1].Direction.IsParallelTo(simulatedAxes[2].Direction))
                            {
                                // Difference of the two axis origins after both are dropped onto
                                // the primary plane, so the result lies in the plane.
                                dirX = (simulatedPlanes[0].ProjectPoint(simulatedAxes[1].Origin).Point - simulatedPlanes[0].ProjectPoint(simulatedAxes[2].Origin).Point).Direction;
                            }
                            else
                            {
                                // Non-parallel tertiary axis: its in-plane heading, from the
                                // projected 0–1 segment, becomes dirX.
                                var crv = Line.ProjectToPlane(simulatedAxes[2], new Interval(0, 1), simulatedPlanes[0]);
                                dirX = (crv.EndPoint - crv.StartPoint).Direction;
                            }
                            ConstrainedByTertiary(DegreeOfFreedom.W);
                        }
                        break;
                    }

                // Axis secondary with a plane tertiary; the first part matches PlaneAxisPoint.
                case DatumSystemType.PlaneAxisPlane:
                    {
                        // A null intersection or a lying axis leaves the origin open for the
                        // tertiary plane below.
                        if (!simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedAxes[1].Direction))
                        {
                            ICurveEvaluation eval = Plane.IntersectPlaneAndLine(simulatedPlanes[0], simulatedAxes[1]);
                            if (eval != null)
                            {
                                SetPosition(eval.Point, true, true, true);
                                ConstrainedBySecondary(DegreeOfFreedom.X, DegreeOfFreedom.Y);
                            }
                        }
                        if (!simulatedPlanes[0].Direction.IsParallelTo(simulatedAxes[1].Direction))
                        {
                            dirX = Vector.Cross(dirZ.Value, simulatedAxes[1].Direction).Direction;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                        if (IsOriginFullyConstrained)
                        {
                            if (!dirX.Value.IsZero)
                            {
                                overConstrained = true;
                                break;
                            }
                        }
                        if (!IsOriginFullyConstrained)
                        {
                            // With the origin still open, the tertiary plane can fix it only if
                            // the secondary axis pierces it, that is, if the axis is not
                            // perpendicular to that plane's normal.
                            if (!simulatedAxes[1].Direction.IsPerpendicularTo(simulatedPlanes[2].Direction))
                            {
                                // Where the axis meets the tertiary plane; a null result leaves
                                // the origin as it was.
                                ICurveEvaluation eval = Plane.IntersectPlaneAndLine(simulatedPlanes[2], simulatedAxes[1]);
                                if (eval != null)
                                {
                                    // That meeting point is dropped back onto the primary plane so
                                    // the origin keeps the primary's Z.
                                    ISurfaceEvaluation eval1 = simulatedPlanes[0].ProjectPoint(eval.Point);
                                    SetPosition(eval1.Point, true, true, true);
                                    ConstrainedByTertiary(DegreeOfFreedom.X, DegreeOfFreedom.Y);
                                }
                            }
                        }
                        else if (!simulatedAxes[1].Direction.IsParallelTo(simulatedPlanes[2].Direction))
                        {
                            // Origin fixed with dirX zero means the axis stands along the normal.
                            // A tertiary plane not parallel to it gives the rotation along its
                            // line of intersection with the primary plane.
                            dirX = Vector.Cross(dirZ.Value, simulatedPlanes[2].Direction).Direction;
                            ConstrainedByTertiary(DegreeOfFreedom.W);
                        }
                        break;
                    }

                // Axis secondary with a cone tertiary; the cone gives its axis at slot 2 and its
                // position at slot 2 of the points.
                case DatumSystemType.PlaneAxisCone:
                    {
                        // An axis that is not lying in the plane may pierce it for the origin and,
                        // if oblique, also give the rotation.
                        if (!simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedAxes[1].Direction))
                        {
                            ICurveEvaluation eval = Plane.IntersectPlaneAndLine(simulatedPlanes[0], simulatedAxes[1]);
                            if (eval != null)
                            {
                                SetPosition(eval.Point, true, true, true);
                                ConstrainedBySecondary(DegreeOfFreedom.X, DegreeOfFreedom.Y);
                            }
                            if (!simulatedPlanes[0].Direction.IsParallelTo(simulatedAxes[1].Direction))
                            {
                                dirX = Vector.Cross(dirZ.Value, simulatedAxes[1].Direction).Direction;
                                ConstrainedBySecondary(DegreeOfFreedom.W);
                            }
                        }
                        else
                        {
                            // A lying axis fixes only Y and W; the X flag is false so that the
                            // cone can still fix the position along the axis.
                            SetPosition(simulatedPlanes[0].ProjectPoint(simulatedAxes[1].Origin).Point, false, true, true);
                            dirX = simulatedAxes[1].Direction;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                        // Unlike the axis branches above there is no break here; the else below
                        // keeps the cone from acting once the origin is fixed.
                        if (IsOriginFullyConstrained)
                        {
                            if (!dirX.Value.IsZero)
                            {
                                overConstrained = true;
                            }
                            else
                            {
                                // Only when the origin is fixed with dirX still zero, and
                                // CompareLines returns the value 3, does the cone axis set the
                                // rotation.
                                if (Line.CompareLines(simulatedAxes[1], simulatedAxes[2]) == (GeometryComparison)3)
                                {
                                    if (simulatedAxes[1].Direction.IsParallelTo(simulatedAxes[2].Direction))
                                    {
                                        // With parallel axes, the rotation is Z crossed with the
                                        // direction from the cone's axis origin to the secondary
                                        // axis origin.
                                        dirX = Vector.Cross(dirZ.Value, (simulatedAxes[1].Origin - simulatedAxes[2].Origin).Direction).Direction;
                                    }
                                    else
                                    {
                                        // Removing the normal part of the cone axis leaves its
                                        // in-plane heading. For example, with normal (0,0,1) and
                                        // axis (1,0,1)/√2, the dot product is 1/√2, and
                                        // subtracting (0,0,1/√2) leaves (1/√2,0,0), so dirX =
                                        // (1,0,0).
                                        dirX = (simulatedAxes[2].Direction.UnitVector - Vector.Dot(simulatedAxes[2].Direction, simulatedPlanes[0].Direction) * simulatedPlanes[0].Direction).Direction;
                                    }
                                    ConstrainedByTertiary(DegreeOfFreedom.W);
                                }
                            }
                        }
                        else // !IsOriginFullyConstrained
                        {
                            // When the origin is still open, the cone's position is dropped onto
                            // the primary plane and the tertiary takes X and Y.
                            ISurfaceEvaluation eval = simulatedPlanes[0].ProjectPoint(simulatedPoints[2].Value);
                            SetPosition(eval.Point, true, true, true);
                            ConstrainedByTertiary(DegreeOfFreedom.X, DegreeOfFreedom.Y);
                        }
                        break;
                    }

                // Two planes at an angle fix the rotation and one in-plane coordinate, leaving
                // sliding along their common line.
                case DatumSystemType.PlanePlane:
                    {
                        // Parallel planes add nothing here, and the frame keeps only what the
                        // primary gave.
                        if (!simulatedPlanes[0].Direction.IsParallelTo(simulatedPlanes[1].Direction))
                        {
                            dirX = Vector.Cross(dirZ.Value, simulatedPlanes[1].Direction).Direction;
                            // The line where the two planes meet; the origin is moved onto it.
                            var line = simulatedPlanes[0].Intersect(simulatedPlanes[1]);
                            // The current origin, taken from the primary plane at the top, is
                            // dropped onto the intersection line. X stays unflagged because motion
                            // along that line is still free.
                            SetPosition(line.ProjectPoint(position.Value).Point, false, true, true);
                            ConstrainedBySecondary(DegreeOfFreedom.W, DegreeOfFreedom.Y);
                        }
                        break;
                    }

                // The secondary plane may give the rotation, while the tertiary point fixes the
                // origin in every case.
                case DatumSystemType.PlanePlanePoint:
                    {
                        if (!simulatedPlanes[0].Direction.IsParallelTo(simulatedPlanes[1].Direction))
                        {
                            // W goes to the secondary plane only when it crosses the primary
                            // plane.
                            dirX = Vector.Cross(dirZ.Value, simulatedPlanes[1].Direction).Direction;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                        // This step does not depend on the plane test, so the point fixes X and Y
                        // even when the secondary plane added nothing.
                        ISurfaceEvaluation eval = simulatedPlanes[0].ProjectPoint(simulatedPoints[2].Value);
                        SetPosition(eval.Point, true, true, true);
                        ConstrainedByTertiary(DegreeOfFreedom.X, DegreeOfFreedom.Y);
                        break;
                    }

                // Two planes then an axis: crossing planes give a line for the origin, and the
                // axis picks the spot on it.
                case DatumSystemType.PlanePlaneAxis:
                    {
                        if (!simulatedPlanes[0].Direction.IsParallelTo(simulatedPlanes[1].Direction))
                        {
                            dirX = Vector.Cross(dirZ.Value, simulatedPlanes[1].Direction).Direction;
                            // Common line of the primary and secondary planes; the axis must cross
                            // it to fix X.
                            ILine line = simulatedPlanes[0].Intersect(simulatedPlanes[1]);
                            SetPosition(line.ProjectPoint(position.Value).Point, false, true, true);
                            ConstrainedBySecondary(DegreeOfFreedom.W, DegreeOfFreedom.Y);
                            // An axis running along the intersection line cannot pick a point on
                            // it, and X stays free.
                            if (!simulatedAxes[2].Direction.IsParallelTo(line.Direction))
                            {
                                // The axis is cut with the primary plane first; if that gives
                                // null, the secondary plane is used.
                                var crv = Plane.IntersectPlaneAndLine(simulatedPlanes[0], simulatedAxes[2]);
                                if (crv == null)
                                {
                                    crv = Plane.IntersectPlaneAndLine(simulatedPlanes[1], simulatedAxes[2]);
                                }
                                // The point found is dropped onto the intersection line, so only
                                // the coordinate along that line is set by the axis.
                                SetPosition(line.ProjectPoint(crv.Point).Point, true, true, true);
                                ConstrainedByTertiary(DegreeOfFreedom.X);
                            }
                        }
                        else
                        {
                            // With the two planes parallel, the secondary adds nothing, and the
                            // tertiary axis is handled as a secondary axis would be in PlaneAxis,
                            // but with tertiary credit.
                            if (!simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedAxes[2].Direction))
                            {
                                var crv = Plane.IntersectPlaneAndLine(simulatedPlanes[0], simulatedAxes[2]);
                                if (crv != null)
                                {
                                    SetPosition(crv.Point, true, true, true);
                                    ConstrainedByTertiary(DegreeOfFreedom.X, DegreeOfFreedom.Y);
                                }
                                if (!simulatedPlanes[0].Direction.IsParallelTo(simulatedAxes[2].Direction))
                                {
                                    dirX = Vector.Cross(dirZ.Value, simulatedAxes[2].Direction).Direction;
                                    ConstrainedByTertiary(DegreeOfFreedom.W);
                                }
                            }
                            else
                            {
                                // A lying tertiary axis fixes Y and W only, with the X flag false,
                                // as in the PlaneAxis lying case.
                                SetPosition(simulatedPlanes[0].ProjectPoint(simulatedAxes[2].Origin).Point, false, true, true);
                                dirX = simulatedAxes[2].Direction;
                                ConstrainedByTertiary(DegreeOfFreedom.Y, DegreeOfFreedom.W);
                            }
                        }
                        break;
                    }

                // Three planes: the first two give a line and an orientation, and the third cuts
                // that line for the origin.
                case DatumSystemType.PlanePlanePlane:
                    {
                        if (!simulatedPlanes[0].Direction.IsParallelTo(simulatedPlanes[1].Direction))
                        {
                            dirX = Vector.Cross(dirZ.Value, simulatedPlanes[1].Direction).Direction;
                            ILine line = simulatedPlanes[0].Intersect(simulatedPlanes[1]);
                            SetPosition(line.ProjectPoint(position.Value).Point, false, true, true);
                            ConstrainedBySecondary(DegreeOfFreedom.W, DegreeOfFreedom.Y);
                            // The tertiary plane meets the line only if its normal is not
                            // perpendicular to the line direction; otherwise X stays free.
                            if (!simulatedPlanes[2].Direction.IsPerpendicularTo(line.Direction))
                            {
                                // That meeting point is the full origin and gives X to the
                                // tertiary plane.
                                SetPosition(Plane.IntersectPlaneAndLine(simulatedPlanes[2], line).Point, true, true, true);
                                ConstrainedByTertiary(DegreeOfFreedom.X);
                            }
                        }
                        else
                        {
                            // With the first two planes parallel, the tertiary plane plays the
                            // secondary's role, credited as tertiary.
                            if (!simulatedPlanes[0].Direction.IsParallelTo(simulatedPlanes[2].Direction))
                            {
                                dirX = Vector.Cross(dirZ.Value, simulatedPlanes[2].Direction).Direction;
                                var line = simulatedPlanes[0].Intersect(simulatedPlanes[2]);
                                SetPosition(line.ProjectPoint(position.Value).Point, false, true, true);
                                ConstrainedByTertiary(DegreeOfFreedom.W, DegreeOfFreedom.Y);
                            }
                        }
                        break;
                    }

                // Two planes and a cone; the cone's position at slot 2 places the origin.
                case DatumSystemType.PlanePlaneCone:
                    {
                        if (!simulatedPlanes[0].Direction.IsParallelTo(simulatedPlanes[1].Direction))
                        {
                            dirX = Vector.Cross(dirZ.Value, simulatedPlanes[1].Direction).Direction;
                            var line = simulatedPlanes[0].Intersect(simulatedPlanes[1]);
                            // The cone position is dropped onto the plane intersection line, and
                            // position is written before the two SetPosition calls that use it.
                            position = line.ProjectPoint(simulatedPoints[2].Value).Point;
                            // The first call passes originX.HasValue, so the X flag stays as it
                            // was while Y and Z are set. This happens before the secondary is
                            // credited with W and Y.
                            SetPosition(position.Value, originX.HasValue, true, true);
                            ConstrainedBySecondary(DegreeOfFreedom.W, DegreeOfFreedom.Y);
                            // The second call sets X and passes Y and Z as they now stand, so the
                            // tertiary cone is credited with X alone.
                            SetPosition(position.Value, true, originY.HasValue, originZ.HasValue);
                            ConstrainedByTertiary(DegreeOfFreedom.X);
                        }
                        else
                        {
                            // Parallel planes leave the rotation to the cone axis, unless that
                            // axis stands along the normal.
                            if (!simulatedPlanes[0].Direction.IsParallelTo(simulatedAxes[2].Direction))
                            {
                                if (simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedAxes[2].Direction))
                                {
                                    dirX = simulatedAxes[2].Direction;
                                }
                                else
                                {
                                    // The in-plane part of the cone axis, found by removing its
                                    // component along the unit normal.
                                    dirX = (simulatedAxes[2].Direction.UnitVector - Vector.Dot(simulatedAxes[2].Direction, simulatedPlanes[0].Direction) * simulatedPlanes[0].Direction).Direction;
                                }
                                ConstrainedByTertiary(DegreeOfFreedom.W);
                            }
                            // The cone position dropped onto the primary plane fixes the origin,
                            // whatever the axis test gave.
                            var crv = simulatedPlanes[0].ProjectPoint(simulatedPoints[2].Value);
                            SetPosition(crv.Point, true, true, true);
                            ConstrainedByTertiary(DegreeOfFreedom.X, DegreeOfFreedom.Y);
                        }
                        break;
                    }

                // A cone secondary gives both the origin, from its position, and possibly the
                // rotation, from its axis.
                case DatumSystemType.PlaneCone:
                    {
                        if (!simulatedPlanes[0].Direction.IsParallelTo(simulatedAxes[1].Direction))
                        {                            
                            // An axis already lying parallel to the plane is used as it is,
                            // because it has no normal part to remove.
                            if (simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedAxes[1].Direction))
                            {
                                dirX = (simulatedAxes[1].Direction);
                            }
                            else
                            {
                                // Tilted axis: its normal component is removed, leaving the
                                // in-plane heading as dirX.
                                dirX = (simulatedAxes[1].Direction.UnitVector - Vector.Dot(simulatedAxes[1].Direction, simulatedPlanes[0].Direction) * simulatedPlanes[0].Direction).Direction;
                            }
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                        // The cone position at slot 1, dropped onto the plane, is the origin in
                        // every sub-case.
                        var eval = simulatedPlanes[0].ProjectPoint(simulatedPoints[1].Value);
                        SetPosition(eval.Point, true, true, true);
                        ConstrainedBySecondary(DegreeOfFreedom.X, DegreeOfFreedom.Y);
                        break;
                    }
                    
                // Cone secondary with a point tertiary; the point only helps if the cone gave no
                // rotation.
                case DatumSystemType.PlaneConePoint:
                    {
                        var eval = simulatedPlanes[0].ProjectPoint(simulatedPoints[1].Value);
                        SetPosition(eval.Point, true, true, true);
                        ConstrainedBySecondary(DegreeOfFreedom.X, DegreeOfFreedom.Y);
                        // A cone axis along the normal leaves spin free, so the tertiary point's
                        // projected position fixes it.
                        if (simulatedPlanes[0].Direction.IsParallelTo(simulatedAxes[1].Direction))
                        {
                            // The point is dropped onto the plane, and dirX points from the origin
                            // to it.
                            Point3D point = simulatedPlanes[0].ProjectPoint(simulatedPoints[2].Value).Point;
                            dirX = (point - position.Value).Direction;
                            if (!dirX.Value.IsZero)
                            {
                                ConstrainedByTertiary(DegreeOfFreedom.W);
                            }
                        }
                        else if (simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedAxes[1].Direction))
                        {
                            // A lying cone axis fixes W by itself, so the tertiary point is extra
                            // and overConstrained is set.
                            dirX = simulatedAxes[1].Direction;
                            overConstrained = true;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                        else
                        {
                            // A tilted cone axis also fixes W once its in-plane part is taken, so
                            // the point is again extra.
                            dirX = (simulatedAxes[1].Direction.UnitVector - Vector.Dot(simulatedAxes[1].Direction, simulatedPlanes[0].Direction) * simulatedPlanes[0].Direction).Direction;
                            overConstrained = true;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                        break;
                    }
                    
                // Both types read their tertiary datum through simulatedAxes[2], so an axis and a
                // cone take the same path here.
                case DatumSystemType.PlaneConeAxis:
                case DatumSystemType.PlaneConeCone:
                    {
                        var eval = simulatedPlanes[0].ProjectPoint(simulatedPoints[1].Value);
                        SetPosition(eval.Point, true, true, true);
                        ConstrainedBySecondary(DegreeOfFreedom.X, DegreeOfFreedom.Y);
                        if (simulatedPlanes[0].Direction.IsParallelTo(simulatedAxes[1].Direction))
                        {
                            // When the cone axis is along the normal, a tertiary axis that is not
                            // parallel to it supplies its in-plane heading.
                            if (!simulatedAxes[1].Direction.IsParallelTo(simulatedAxes[2].Direction))
                            {
                                // The same normal-removal projection as elsewhere, applied to the
                                // tertiary axis.
                                dirX = (simulatedAxes[2].Direction.UnitVector - Vector.Dot(simulatedAxes[2].Direction, simulatedPlanes[0].Direction) * simulatedPlanes[0].Direction).Direction;
                                ConstrainedByTertiary(DegreeOfFreedom.W);
                            }
                            else
                            {
                                // Parallel tertiary axis: the direction from the origin to its
                                // foot on the plane gives the rotation, or nothing if the two
                                // coincide.
                                var crv = simulatedPlanes[0].ProjectPoint(simulatedAxes[2].Origin).Point;
                                dirX = (crv - position.Value).Direction;
                                if (!dirX.Value.IsZero)
                                {
                                    ConstrainedByTertiary(DegreeOfFreedom.W);
                                }
                            }
                        }
                        else if (simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedAxes[1].Direction))
                        {
                            dirX = simulatedAxes[1].Direction;
                            overConstrained = true;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                        else
                        {
                            dirX = (simulatedAxes[1].Direction.UnitVector - Vector.Dot(simulatedAxes[1].Direction, simulatedPlanes[0].Direction) * simulatedPlanes[0].Direction).Direction;
                            overConstrained = true;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                        break;
                    }

                // Cone secondary with a plane tertiary.
                case DatumSystemType.PlaneConePlane:
                    {
                        var eval = simulatedPlanes[0].ProjectPoint(simulatedPoints[1].Value);
                        SetPosition(eval.Point, true, true, true);
                        ConstrainedBySecondary(DegreeOfFreedom.X, DegreeOfFreedom.Y);
                        if (simulatedPlanes[0].Direction.IsParallelTo(simulatedAxes[1].Direction))
                        {
                            // Only a tertiary plane that crosses the primary plane can give a
                            // rotation once the cone axis stands along the normal.
                            if (!simulatedPlanes[0].Direction.IsParallelTo(simulatedPlanes[2].Direction))
                            {
                                // The direction of the primary and tertiary planes' common line
                                // becomes dirX.
                                dirX = simulatedPlanes[0].Intersect(simulatedPlanes[2]).Direction;
                                ConstrainedByTertiary(DegreeOfFreedom.W);
                            }
                        }
                        else if (simulatedPlanes[0].Direction.IsPerpendicularTo(simulatedAxes[1].Direction))
                        {
                            // A lying or tilted cone axis already fixes W, so the tertiary plane
                            // is extra.
                            dirX = simulatedAxes[1].Direction;
                            overConstrained = true;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                        else
                        {
                            dirX = (simulatedAxes[1].Direction.UnitVector - Vector.Dot(simulatedAxes[1].Direction, simulatedPlanes[0].Direction) * simulatedPlanes[0].Direction).Direction;
                            overConstrained = true;
                            ConstrainedBySecondary(DegreeOfFreedom.W);
                        }
                        break;
                    }

                // A plane alone keeps only what was set before the switch: Z, U, V and dirZ.
                case DatumSystemType.Plane:
                    break;
            }

            // Completes the frame only when no branch filled dirY and both Z and X exist. If dirX
            // is still zero, dirY stays zero and the frame is left with Z alone.
            if (dirY.Value.IsZero)
            {
                if (!dirZ.Value.IsZero)
                {
                    // Z crossed with X gives a right-handed Y. For example, dirZ = (0,0,1) and
                    // dirX = (1,0,0) give (0·0 − 1·0, 1·1 − 0·0, 0·0 − 0·1) = (0,1,0).
                    if (!dirX.Value.IsZero)
                    {
                        // Draw direction from dirX and dirZ.
                        dirY = Vector.Cross(dirZ.Value, dirX.Value).Direction;
                    }
                }
            }
        }
    }
}
