/*
 * Builds geometric mating relations between bodies as scalar residuals that read zero when the
 * relation holds. Each body is placed by a Transform whose quaternion and translation components
 * are solver parameters. The Create methods carry points, directions, planes and lines through
 * these transforms into trees of FVector and FDouble nodes, and add the residuals to the caller's
 * collection through the implicit conversion to FunctionConstraint. Each node keeps its value,
 * first and second derivatives and a magnitude estimate over its own parameter list, and rebuilds
 * them in Update by mapping its operands' parameter positions into that list. Nodes are evaluated
 * when built, so a residual that subtracts its own current value is zero in the pose it was built
 * from.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Every Create method only appends residuals to the collection it is given and returns
    /// nothing; the number appended depends on the branch taken, for example one or three in
    /// CreatePointDistanceConstraints.
    /// </summary>
    public static class TransformConstraintSolver
    {
        /// <summary>
        /// Planes are compared in the form Normal·x + D = 0, giving three normal residuals and one
        /// offset residual. With reversed, sign is +1, so the residuals are n1 + n2 and D1 + D2,
        /// which describe the same plane with opposite normals; otherwise they are n1 - n2 and D1 -
        /// D2. Example: the plane z = 2 with normal (0,0,1) has D = -2, and with normal (0,0,-1) it
        /// has D = 2, so reversed gives zero residuals.
        /// </summary>
        public static void CreateEqualPlanesConstraints(ICollection<ConstraintSolver.Constraint> constraints, Transform transform1, IPlane plane1, Transform transform2, IPlane plane2, bool reversed)
        {
            TransformedPlane first = new TransformedPlane(transform1, plane1);
            TransformedPlane second = new TransformedPlane(transform2, plane2);
            double sign = reversed ? 1 : -1;
            CreateEqualFVectorConstraints(constraints, first.Normal, second.Normal, sign);
            // The offsets take the same sign as the normals because flipping a normal also flips
            // D.
            constraints.Add(new Sum(1d, first.D, sign, second.D));
        }

        /// <summary>
        /// Transform * Vector applies both rotation and translation, so the two vectors act as
        /// positions and the three residuals make the placed points coincide.
        /// </summary>
        public static void CreateEqualVectorsConstraints(ICollection<ConstraintSolver.Constraint> constraints, Transform transform1, Vector vector1, Transform transform2, Vector vector2)
        {
            FVector first = transform1 * vector1;
            FVector second = transform2 * vector2;
            CreateEqualFVectorConstraints(constraints, first, second, -1d);
        }

        /// <summary>
        /// A non-zero angle yields a single residual, first·second - cos(angle), which fixes the
        /// angle between the directions but not the side on which they open. With reverse, π is
        /// added, so an angle of π/3 becomes a target dot of cos(4π/3) = -0.5.
        /// </summary>
        public static void CreateEqualDirectionsConstraints(ICollection<ConstraintSolver.Constraint> constraints, Transform transform1, Direction direction1, Transform transform2, Direction direction2, double angle, bool reverse)
        {
            // An angle of zero within Accuracy goes to the component-wise overload. A dot residual
            // with target cos 0 = 1 would sit at the maximum of the dot of unit vectors, where its
            // gradient vanishes.
            if (Accuracy.EqualAngles(angle, 0d))
            {
                CreateEqualDirectionsConstraints(constraints, transform1, direction1, transform2, direction2, reverse);
                return;
            }

            FVector first = transform1 * direction1;
            FVector second = transform2 * direction2;
            if (reverse)
                angle += Math.PI;

            FDouble angleConstraint = first * second - new CDouble(Math.Cos(angle));
            constraints.Add(angleConstraint);
        }

        /// <summary>
        /// Adds three component residuals of first + sign·second. A sign of -1 makes the
        /// transformed directions equal, and a sign of +1 makes them opposite.
        /// </summary>
        public static void CreateEqualDirectionsConstraints(ICollection<ConstraintSolver.Constraint> constraints, Transform transform1, Direction direction1, Transform transform2, Direction direction2, bool? reverse)
        {
            FVector first = transform1 * direction1;
            FVector second = transform2 * direction2;
            double sign;
            // With a null reverse, the current pose decides through dot < DoubleAccuracy. A dot of
            // 0.9 keeps the directions equal, while -0.2, or 0 for perpendicular directions, makes
            // them opposite.
            if (reverse.HasValue)
                sign = reverse.Value ? 1 : -1;
            else
                sign = Vector.Dot(first.F, second.F) < Accuracy.DoubleAccuracy ? 1 : -1;

            CreateEqualFVectorConstraints(constraints, first, second, sign);
        }

        /// <summary>
        /// Lines are compared through the Plücker pairs that TransformedLine builds: Parallel is
        /// the direction and Perpendicular the moment. Without forceEitherLineDirection, six
        /// residuals fix both pairs with one sign. With it, fifteen proportionality residuals
        /// accept the second line in either orientation.
        /// </summary>
        public static void CreateEqualLinesConstraints(ICollection<ConstraintSolver.Constraint> constraints, ILine line1, Transform transform1, ILine line2, Transform transform2, bool? reverse, bool forceEitherLineDirection)
        {
            TransformedLine first = new TransformedLine(transform1, line1);
            TransformedLine second = new TransformedLine(transform2, line2);

            if (!forceEitherLineDirection)
            {
                double perpendicularDot = Vector.Dot(first.Perpendicular.F, second.Perpendicular.F);
                // Example: a current dot of 0.7 gives sign -1 and equal directions and moments,
                // while -0.7 gives +1 and opposite ones.
                double parallelDot = Vector.Dot(first.Parallel.F, second.Parallel.F);
                // The choice depends on the directions only. The moments follow the direction's
                // sign, so they are matched with the same sign.
                double sign = parallelDot < Accuracy.DoubleAccuracy ? 1 : -1;
                // Equal moments together with equal directions fix the position of the line as
                // well as its direction, so the two calls together pin the whole line.
                CreateEqualFVectorConstraints(constraints, first.Perpendicular, second.Perpendicular, sign);
                CreateEqualFVectorConstraints(constraints, first.Parallel, second.Parallel, sign);
                return;
            }

            // The six line coordinates of both lines must be proportional, whatever the line direction.
            FDouble[] firstCoordinates = new FDouble[]
            {
                new VectorIndex(first.Perpendicular, 0), new VectorIndex(first.Perpendicular, 1), new VectorIndex(first.Perpendicular, 2),
                new VectorIndex(first.Parallel, 0), new VectorIndex(first.Parallel, 1), new VectorIndex(first.Parallel, 2)
            };
            FDouble[] secondCoordinates = new FDouble[]
            {
                new VectorIndex(second.Perpendicular, 0), new VectorIndex(second.Perpendicular, 1), new VectorIndex(second.Perpendicular, 2),
                new VectorIndex(second.Parallel, 0), new VectorIndex(second.Parallel, 1), new VectorIndex(second.Parallel, 2)
            };

            // Each pair i < j gives the 2×2 minor a_i·b_j - a_j·b_i, so 6·5/2 = 15 residuals. All
            // of them vanish when one six-vector is a scalar multiple of the other, negative
            // multiples included, and that is why either line direction satisfies them.
            for (int i = 0; i < firstCoordinates.Length; i++)
            {
                for (int j = i + 1; j < firstCoordinates.Length; j++)
                {
                    constraints.Add(firstCoordinates[i] * secondCoordinates[j] - firstCoordinates[j] * secondCoordinates[i]);
                }
            }
        }

        /// <summary>
        /// Adds one ConstantConstraint per transform parameter, seven in all: the four quaternion
        /// components and the three translation components.
        /// </summary>
        public static void CreateConstantTransformConstraints(ICollection<ConstraintSolver.Constraint> constraints, Transform transform)
        {
            ConstraintSolver.Parameter[] parameters = new ConstraintSolver.Parameter[]
            {
                transform.Rotation.Qw, transform.Rotation.Qx, transform.Rotation.Qy, transform.Rotation.Qz,
                transform.Translation.X, transform.Translation.Y, transform.Translation.Z
            };

            foreach (ConstraintSolver.Parameter parameter in parameters)
                constraints.Add(new ConstraintSolver.ConstantConstraint(parameter));
        }

        /// <summary>
        /// Gives the squared distance from a point to a line minus the squared target. line.Origin
        /// is the negated foot of the perpendicular from the world origin, so adding it to the
        /// point's part across the line gives the offset between the two feet. Example: the line
        /// along z through (1,0,0) has Origin (-1,0,0). The point (4,0,5) has across-line part
        /// (4,0,0) and offset (3,0,0), so a distance of 3 gives 9 - 9 = 0.
        /// </summary>
        private static FDouble LinePointDistanceFunction(TransformedLine line, FVector point, double distance)
        {
            // line.Parallel * point is a dot product, and multiplying it by Parallel again
            // projects onto the line. Subtracting that projection leaves the component across the
            // line, assuming a unit Parallel.
            VectorSum perpendicularPart = new VectorSum(1d, point, -1d, line.Parallel * point * line.Parallel);
            FVector offset = perpendicularPart + line.Origin;
            return offset * offset - new CDouble(distance * distance);
        }

        /// <summary>
        /// The residual is zero when the dot of line.Origin with the plane normal equals D plus the
        /// target distance. Here line.Origin is the negated foot point described in
        /// TransformedLine.
        /// </summary>
        private static FDouble PlaneLineDistanceFunction(TransformedPlane plane, TransformedLine line, double distance)
        {
            return line.Origin * plane.Normal - plane.D - new CDouble(distance);
        }

        /// <summary>
        /// Gives the signed distance of the point along Normal minus the target, Normal·p + D -
        /// distance. Example: the plane z = 2 with normal (0,0,1) has D = -2, so the point (0,0,5)
        /// with distance 3 gives 5 - 2 - 3 = 0.
        /// </summary>
        private static FDouble PointPlaneDistanceFunction(TransformedPlane plane, FVector point, double distance)
        {
            return plane.Normal * point + plane.D - new CDouble(distance);
        }

        /// <summary>
        /// The first residual makes the line direction perpendicular to the plane normal, so the
        /// line runs parallel to the plane. The second residual fixes its offset from the plane
        /// through PlaneLineDistanceFunction.
        /// </summary>
        public static void CreatePlaneLineParallelConstraints(ICollection<ConstraintSolver.Constraint> constraints, ILine line, Transform lineTransform, IPlane plane, Transform planeTransform, double distance)
        {
            FVector lineDirection = lineTransform * line.Direction;
            FVector planeNormal = planeTransform * plane.Direction;
            constraints.Add(lineDirection * planeNormal);

            TransformedLine transformedLine = new TransformedLine(lineTransform, line);
            TransformedPlane transformedPlane = new TransformedPlane(planeTransform, plane);
            constraints.Add(PlaneLineDistanceFunction(transformedPlane, transformedLine, distance));
        }

        /// <summary>
        /// The distance is taken as an absolute value. Near zero the method switches to three
        /// coincidence residuals, because |p1 - p2|² - 0 has a zero gradient exactly where it is
        /// satisfied. Otherwise it adds one residual |p1 - p2|² - d²; for example, points 3 and 4
        /// apart along two axes with d = 5 give 25 - 25 = 0.
        /// </summary>
        public static void CreatePointDistanceConstraints(ICollection<ConstraintSolver.Constraint> constraints, Point3D point1, Transform transform1, Point3D point2, Transform transform2, double distance)
        {
            distance = Math.Abs(distance);
            if (distance < Accuracy.DoubleAccuracy)
            {
                CreatePointOnPointConstraints(constraints, point1, transform1, point2, transform2);
                return;
            }

            // Points become offset vectors from the origin, so Transform * Vector also applies the
            // translation.
            FVector first = transform1 * (point1 - Point3D.Origin);
            FVector second = transform2 * (point2 - Point3D.Origin);
            FVector difference = first - second;
            FDouble distanceConstraint = difference * difference - new CDouble(distance * distance);
            constraints.Add(distanceConstraint);
        }

        /// <summary>
        /// Here sign is itself a function, applied through VectorScale, so its parameters enter the
        /// derivatives of the three residuals of vector1 + sign·vector2.
        /// </summary>
        public static void CreateEqualFVectorConstraints(ICollection<ConstraintSolver.Constraint> constraints, FVector vector1, FVector vector2, FDouble sign)
        {
            VectorSum sum = new VectorSum(1d, vector1, 1d, sign * vector2);
            for (int i = 0; i < 3; i++)
                constraints.Add(new VectorIndex(sum, i));
        }

        /// <summary>
        /// The coefficient is fixed, and VectorSum weights vector2 by sign directly. Callers in
        /// this class pass -1 for equality and +1 for opposite vectors.
        /// </summary>
        public static void CreateEqualFVectorConstraints(ICollection<ConstraintSolver.Constraint> constraints, FVector vector1, FVector vector2, double sign)
        {
            VectorSum sum = new VectorSum(1d, vector1, sign, vector2);
            for (int i = 0; i < 3; i++)
                constraints.Add(new VectorIndex(sum, i));
        }

        /// <summary>
        /// Adds three residuals that make the transformed positions of the two points equal.
        /// </summary>
        public static void CreatePointOnPointConstraints(ICollection<ConstraintSolver.Constraint> constraints, Point3D point1, Transform transform1, Point3D point2, Transform transform2)
        {
            FVector first = transform1 * (point1 - Point3D.Origin);
            FVector second = transform2 * (point2 - Point3D.Origin);
            CreateEqualFVectorConstraints(constraints, first, second, -1d);
        }

        /// <summary>
        /// Adds one residual on the squared point-to-line distance. Because the distance is squared
        /// inside LinePointDistanceFunction, its sign has no effect.
        /// </summary>
        public static void CreatePointLineOffsetConstraints(ICollection<ConstraintSolver.Constraint> constraints, ILine line, Transform lineTransform, Point3D point, Transform pointTransform, double distance)
        {
            TransformedLine transformedLine = new TransformedLine(lineTransform, line);
            FVector transformedPoint = pointTransform * (point - Point3D.Origin);
            constraints.Add(LinePointDistanceFunction(transformedLine, transformedPoint, distance));
        }

        /// <summary>
        /// Adds one residual that places the point at a signed distance from the plane along the
        /// transformed normal. A distance of 0 puts the point on the plane, and a negative value
        /// puts it on the side opposite the normal.
        /// </summary>
        public static void CratePointOnPlaneConstraints(ICollection<ConstraintSolver.Constraint> constraints, IPlane plane, Transform planeTransform, Point3D point, Transform pointTransform, double distance)
        {
            TransformedPlane transformedPlane = new TransformedPlane(planeTransform, plane);
            FVector transformedPoint = pointTransform * (point - Point3D.Origin);
            constraints.Add(PointPlaneDistanceFunction(transformedPlane, transformedPoint, distance));
        }

        /// <summary>
        /// Couples sliding of the plane, the rack, to turning of the cylinder about its axis.
        /// travel lies in the plane and across the axis. The slide is read along travel from
        /// planeOrigin + axis.Origin, which is the plane origin minus the axis foot point. The turn
        /// is the angle of a perpendicular fixed to the cylinder, measured from travel toward the
        /// normal. Atan scales that angle by ±radius into arc length, and rotationReversed picks
        /// the sign.
        /// </summary>
        public static void CreateRackAndPinionConstraints(ICollection<ConstraintSolver.Constraint> constraints, Transform cylinderTransform, ILine axis, double radius, Transform planeTransform, IPlane plane, bool rotationReversed)
        {
            // TransformedPlane is built from plane.Reverse(), so normal, travel and the angle
            // frame come from that plane, while planeOrigin still uses plane.Origin.
            TransformedPlane transformedPlane = new TransformedPlane(planeTransform, plane.Reverse());
            TransformedLine transformedAxis = new TransformedLine(cylinderTransform, axis);
            FVector planeOrigin = planeTransform * (plane.Origin - Point3D.Origin);
            // ArbitraryPerpendicular is taken from the axis in the body's own frame and then
            // transformed, so it turns with the cylinder; its angle measures the turn.
            FVector perpendicular = cylinderTransform * axis.Direction.ArbitraryPerpendicular;
            FVector travel = transformedPlane.Normal % transformedAxis.Parallel;
            FVector normal = transformedPlane.Normal;
            FDouble alongTravel = perpendicular * travel;
            FDouble alongNormal = perpendicular * normal;
            double sign = rotationReversed ? 1 : -1;

            FDouble rackConstraint = travel * (planeOrigin + transformedAxis.Origin) - new Atan(alongNormal, alongTravel, sign * radius);
            // Subtracting the value at construction, frozen in a CDouble, makes the residual zero
            // in the current pose, so only later changes of slide and turn must match. Example:
            // with radius 2, a slide of 1 along travel needs the angle to change by 0.5 radian.
            rackConstraint -= new CDouble(rackConstraint.F);
            constraints.Add(rackConstraint);
        }

        /// <summary>
        /// Couples the turns of two cylinders about their axes as gears. centerDistance is r1 + r2
        /// for external meshing, or |r1 - r2| with reversed. If that is below DoubleAccuracy, as
        /// with equal radii, the sum is used instead. Example: radii 3 and 1 give 4, or 2 when
        /// reversed. Only the turns are coupled here; the axes' positions are left to other
        /// constraints.
        /// </summary>
        public static void CreateParallelGearsConstraints(ICollection<ConstraintSolver.Constraint> constraints, Transform transform1, ICylinder cylinder1, Transform transform2, ICylinder cylinder2, bool reversed, bool rotationReversed)
        {
            double radius1 = cylinder1.Radius;
            double radius2 = cylinder2.Radius;
            double centerDistance = radius1 + radius2;
            if (reversed)
                centerDistance = Math.Abs(radius1 - radius2);
            if (centerDistance < Accuracy.DoubleAccuracy)
                centerDistance = radius1 + radius2;

            TransformedLine axis1 = new TransformedLine(transform1, cylinder1.Axis);
            TransformedLine axis2 = new TransformedLine(transform2, cylinder2.Axis);
            FVector origin1 = axis1.Origin;
            FVector origin2 = axis2.Origin;
            // Each axis origin is the negated foot point, so this vector points from axis 1's foot
            // toward axis 2's. For parallel axes that are centerDistance apart, its length is 1.
            // It serves as the line between the centers.
            VectorSum centerOffset = new VectorSum(1d / centerDistance, origin1, -1d / centerDistance, origin2);

            FVector perpendicular1 = transform1 * cylinder1.Axis.Direction.ArbitraryPerpendicular;
            FVector perpendicular2 = transform2 * cylinder2.Axis.Direction.ArbitraryPerpendicular;
            FVector direction1 = transform1 * cylinder1.Axis.Direction;
            FVector direction2 = transform2 * cylinder2.Axis.Direction;

            // rotationSign is -1 when the axes currently point opposite ways (dot below
            // -DoubleAccuracy) and +1 otherwise; rotationReversed flips it. The sign decides
            // whether the two arc lengths are held as a sum or as a difference.
            double rotationSign = Vector.Dot(direction1.F, direction2.F) < -Accuracy.DoubleAccuracy ? -1 : 1;
            if (rotationReversed)
                rotationSign = -rotationSign;

            // tangent_i = axis_i × centerOffset spans, together with centerOffset, the plane
            // across axis i. Each Atan reads the angle of the gear's fixed perpendicular in that
            // plane as atan2(tangent·perp, centerOffset·perp), scaled by the radius into arc
            // length.
            FVector tangent1 = direction1 % centerOffset;
            FVector tangent2 = direction2 % centerOffset;
            Atan angle1 = new Atan(tangent1 * perpendicular1, centerOffset * perpendicular1, radius1);
            Atan angle2 = new Atan(tangent2 * perpendicular2, centerOffset * perpendicular2, radius2);

            FDouble gearConstraint = new Sum(1d, angle1, rotationSign, angle2);
            // Freezing the current value leaves r1·Δθ1 + rotationSign·r2·Δθ2 = 0 for later turns.
            // With radii 3 and 1, gear 2 turns three times the angle of gear 1.
            gearConstraint -= new CDouble(gearConstraint.F);
            constraints.Add(gearConstraint);
        }

        /// <summary>
        /// The radius is made absolute. Near zero the lines must coincide, so the call goes to
        /// CreateEqualLinesConstraints with the same reverse and forceEitherLineDirection.
        /// Otherwise the lines are kept parallel at the given distance, and the output origins are
        /// dropped.
        /// </summary>
        public static void CreateOffsetLinesConstraints(ICollection<ConstraintSolver.Constraint> constraints, Transform transform1, ILine line1, Transform transform2, ILine line2, double radius, bool? reverse, bool forceEitherLineDirection)
        {
            radius = Math.Abs(radius);
            if (radius < Accuracy.DoubleAccuracy)
            {
                CreateEqualLinesConstraints(constraints, line1, transform1, line2, transform2, reverse, forceEitherLineDirection);
                return;
            }

            FVector origin1, origin2;
            CreateOffsetLinesConstraints(constraints, transform1, line1, transform2, line2, out origin1, out origin2, radius, reverse);
        }

        /// <summary>
        /// Adds three direction residuals, with the sign taken from reverse or from the current
        /// pose when it is null, plus one gap residual. Each origin is the negated foot point of
        /// its line, so for parallel lines their difference has the length of the gap. The two
        /// origin functions are returned through the out parameters.
        /// </summary>
        public static void CreateOffsetLinesConstraints(ICollection<ConstraintSolver.Constraint> constraints, Transform transform1, ILine line1, Transform transform2, ILine line2, out FVector origin1, out FVector origin2, double radius, bool? reverse)
        {
            CreateEqualDirectionsConstraints(constraints, transform1, line1.Direction, transform2, line2.Direction, reverse);

            TransformedLine first = new TransformedLine(transform1, line1);
            TransformedLine second = new TransformedLine(transform2, line2);
            // scale is the geometric mean of the two moment magnitudes at construction. For unit
            // directions these equal the lines' distances from the world origin, and the value
            // stays fixed afterwards. Example: moments 4 and 9 give scale 6. A zero, from a line
            // through the world origin, is replaced by LengthAccuracy so the divisions stay
            // finite.
            double scale = Math.Sqrt(first.Perpendicular.F.Magnitude * second.Perpendicular.F.Magnitude);
            if (Accuracy.LengthIsZero(scale))
                scale = Accuracy.LengthAccuracy;

            origin1 = first.Origin;
            origin2 = second.Origin;
            VectorSum offset = new VectorSum(1d / scale, origin1, -1d / scale, origin2);
            // Both terms are divided by scale², so the residual reads (|Δ|² - radius²)/scale².
            // With scale 6, radius 3 and a current gap of 4, it is (16 - 9)/36 ≈ 0.19.
            FDouble offsetConstraint = offset * offset - new CDouble(radius * radius / (scale * scale));
            constraints.Add(offsetConstraint);
        }

        /// <summary>
        /// Rolls a cone on a plane. The apex is held at its current place on the plane, the axis is
        /// tilted so that one side of the cone lies on the plane, and the cone's turn is tied to
        /// the turn of the plane around the apex. reversed flips the plane before anything is
        /// derived from it.
        /// </summary>
        public static void CreateConePlaneGearConstraints(ICollection<ConstraintSolver.Constraint> constraints, Transform coneTransform, ICone cone, Transform planeTransform, IPlane plane, bool reversed, bool rotationReversed)
        {
            plane = reversed ? plane.Reverse() : plane;
            TransformedPlane transformedPlane = new TransformedPlane(planeTransform, plane);
            FVector apex = coneTransform * (cone.Apex - Point3D.Origin);
            FVector coneAxis = coneTransform * cone.Direction;
            FVector normal = transformedPlane.Normal;
            FVector planeOrigin = planeTransform * (plane.Origin - Point3D.Origin);
            FVector planeDirX = planeTransform * plane.DirX;
            FVector planeDirY = planeTransform * plane.DirY;
            FVector apexOffset = apex - planeOrigin;
            // Normal·apex + D is the apex's signed distance from the plane. apexX and apexY are
            // its coordinates along the plane's DirX and DirY, measured from the plane origin.
            FDouble apexHeight = transformedPlane.Normal * apex;
            FDouble apexX = planeDirX * apexOffset;
            FDouble apexY = planeDirY * apexOffset;

            // the apex stays on the plane, at its current place
            constraints.Add(apexHeight + transformedPlane.D);
            constraints.Add(apexX - new CDouble(apexX.F));
            constraints.Add(apexY - new CDouble(apexY.F));

            // The axis must make π/2 - halfAngle with the normal, so its target dot with the
            // normal is sin(halfAngle). Example: a half angle of 30° gives a tilt of 60° and a
            // target dot of 0.5.
            double halfAngle = Math.Abs(cone.HalfAngle);
            double tiltAngle = Math.PI / 2 - halfAngle;
            FDouble tiltConstraint = normal * coneAxis - new CDouble(Math.Cos(tiltAngle));
            constraints.Add(tiltConstraint);

            FVector conePerpendicular = coneTransform * cone.Direction.ArbitraryPerpendicular;
            FVector planeReference = planeTransform * plane.DirX;
            // normal × coneAxis has length sin(tiltAngle) once the tilt residual holds, so
            // dividing makes contactLine a unit vector. The zero CVector term only fits the single
            // vector into VectorSum's two-operand form.
            VectorSum contactLine = new VectorSum(1d / Math.Sin(tiltAngle), normal % coneAxis, 0d, new CVector(Vector.Zero));
            FVector crossWithNormal = contactLine % normal;
            FVector crossWithAxis = contactLine % coneAxis;
            // Each Atan measures a direction fixed to its body in a frame built from contactLine.
            // The cone's perpendicular is read against contactLine and contactLine × normal, and
            // the plane's DirX against contactLine and contactLine × axis. The cone angle is
            // weighted by sin(halfAngle), the ratio of the contact's turn around the apex to the
            // cone's own turn when it rolls without slip.
            Atan coneAngle = new Atan(crossWithNormal * conePerpendicular, contactLine * conePerpendicular, Math.Sin(halfAngle));
            Atan planeAngle = new Atan(crossWithAxis * planeReference, contactLine * planeReference, 1d);
            // The default -1 makes the frozen residual sin(halfAngle)·Δcone - Δplane, and
            // rotationReversed uses +1 instead.
            double rotationSign = rotationReversed ? 1 : -1;

            FDouble rollConstraint = new Sum(1d, coneAngle, rotationSign, planeAngle);
            rollConstraint -= new CDouble(rollConstraint.F);
            constraints.Add(rollConstraint);
        }

        /// <summary>
        /// The two cones share their apex through three residuals on the transformed apex
        /// positions, one dot residual holds their axes at axisAngle, and one roll residual couples
        /// their turns. axisAngle is h1 + h2, or |h1 - h2| with reversed. Half angles of 30° and
        /// 60° give 90° (dot 0), or 30° (dot ≈ 0.866) when reversed.
        /// </summary>
        public static void CreateGearedConesConstraints(ICollection<ConstraintSolver.Constraint> constraints, Transform transform1, ICone cone1, Transform transform2, ICone cone2, bool reversed, bool rotationReversed)
        {
            CreateEqualVectorsConstraints(constraints, transform1, cone1.Apex - Point3D.Origin, transform2, cone2.Apex - Point3D.Origin);

            FVector axis1 = transform1 * cone1.Direction;
            FVector axis2 = transform2 * cone2.Direction;
            // Here the default is +1 and rotationReversed gives -1, the opposite convention to
            // CreateConePlaneGearConstraints.
            double rotationSign = rotationReversed ? -1 : 1;
            double halfAngle1 = Math.Abs(cone1.HalfAngle);
            double halfAngle2 = Math.Abs(cone2.HalfAngle);
            double axisAngle = halfAngle1 + halfAngle2;
            if (reversed)
                axisAngle = Math.Abs(halfAngle1 - halfAngle2);

            FVector perpendicular1 = transform1 * cone1.Direction.ArbitraryPerpendicular;
            FVector perpendicular2 = transform2 * cone2.Direction.ArbitraryPerpendicular;
            // axis1 × axis2 has length sin(axisAngle) when the angle residual holds, so
            // contactLine is then a unit vector.
            VectorSum contactLine = new VectorSum(1d / Math.Sin(axisAngle), axis1 % axis2, 0d, new CVector(Vector.Zero));
            FVector crossWithAxis1 = contactLine % axis1;
            FVector crossWithAxis2 = contactLine % axis2;
            // Each turn is weighted by the sine of its half angle. With half angles 30° and 60°,
            // the first cone turns sin 60° / sin 30° ≈ 1.73 times the angle of the second.
            Atan angle1 = new Atan(crossWithAxis1 * perpendicular1, contactLine * perpendicular1, Math.Sin(halfAngle1));
            Atan angle2 = new Atan(crossWithAxis2 * perpendicular2, contactLine * perpendicular2, Math.Sin(halfAngle2));

            FDouble rollConstraint = new Sum(1d, angle1, rotationSign, angle2);
            rollConstraint -= new CDouble(rollConstraint.F);
            constraints.Add(rollConstraint);

            FDouble axisAngleConstraint = axis1 * axis2 - new CDouble(Math.Cos(axisAngle));
            constraints.Add(axisAngleConstraint);
        }

        /// <summary>
        /// Adds nine direction residuals, three per axis, through the bool? overload with a
        /// definite value, so each axis pair is held equal, or opposite with reverse. Three more
        /// residuals make the origins coincide.
        /// </summary>
        public static void CreateAlignedFramesConstraints(ICollection<ConstraintSolver.Constraint> constraints, IFrame frame1, Transform transform1, IFrame frame2, Transform transform2, bool reverse)
        {
            CreateEqualDirectionsConstraints(constraints, transform1, frame1.DirX, transform2, frame2.DirX, reverse);
            CreateEqualDirectionsConstraints(constraints, transform1, frame1.DirY, transform2, frame2.DirY, reverse);
            CreateEqualDirectionsConstraints(constraints, transform1, frame1.DirZ, transform2, frame2.DirZ, reverse);
            CreateEqualVectorsConstraints(constraints, transform1, frame1.Origin - Point3D.Origin, transform2, frame2.Origin - Point3D.Origin);
        }

        /// <summary>
        /// Holds B's placement relative to A at its current value; note that the collection comes
        /// last in this signature. relative = B⁻¹·A, so B·(relative·p) = A·p holds now for every
        /// point p. The unit points (1,0,0), (0,1,0) and (0,0,1) are required to keep that, giving
        /// nine residuals.
        /// </summary>
        public static void CreateRigidConstraints(Transform transformA, Transform transformB, ICollection<ConstraintSolver.Constraint> constraints)
        {
            Matrix relative = transformB.ToMatrix().Inverse * transformA.ToMatrix();
            Vector unitX = new Vector(1d, 0d, 0d);
            Vector unitY = new Vector(0d, 1d, 0d);
            Vector unitZ = new Vector(0d, 0d, 1d);
            // relative * Point3D applies the full matrix, translation included. Subtracting the
            // origin then gives a position vector, which Transform * Vector treats as a point
            // again.
            Vector relativeX = relative * new Point3D(1d, 0d, 0d) - Point3D.Origin;
            Vector relativeY = relative * new Point3D(0d, 1d, 0d) - Point3D.Origin;
            Vector relativeZ = relative * new Point3D(0d, 0d, 1d) - Point3D.Origin;
            // Three non-collinear points fix both the relative rotation and the offset. Each unit
            // point is placed by A and its image under relative is placed by B.
            CreateEqualVectorsConstraints(constraints, transformA, unitX, transformB, relativeX);
            CreateEqualVectorsConstraints(constraints, transformA, unitY, transformB, relativeY);
            CreateEqualVectorsConstraints(constraints, transformA, unitZ, transformB, relativeZ);
        }

        /// <summary>
        /// Placement of a body as solver data: a quaternion Rotation, a Translation and a Mirror
        /// flag. Positions map as Mirror(R·v + t) and directions as Mirror(R·d), and ToMatrix
        /// builds Mirror·T·R to match.
        /// </summary>
        public class Transform : ConstraintSolver.IterationData
        {
            public Translation Translation;
            public Rotation Rotation;
            /// <summary>
            /// Mirror is set once from the matrix and is not a solver parameter. When it is true,
            /// results are reflected in the XY plane by negating z.
            /// </summary>
            public bool Mirror;

            public Transform(Matrix m)
            {
                // A negative determinant cannot belong to a rotation, so the XY reflection is
                // applied first to leave a proper rotation for Rotation, and ToMatrix applies it
                // again on the way back. A reflection is its own inverse. Example: diag(1,1,-1)
                // gives Mirror true and an identity rotation.
                Mirror = m.Determinant < -Accuracy.DoubleAccuracy;
                if (Mirror)
                    m = GetMirror() * m;

                Translation = new Translation(m);
                Rotation = new Rotation(m);
                Update();
            }

            public static Matrix GetMirror()
            {
                return Matrix.CreateMirror(Plane.PlaneXY);
            }

            /// <summary>
            /// Returns null when the quaternion does not give a well-formed rotation matrix, so
            /// callers must check the result.
            /// </summary>
            public Matrix ToMatrix()
            {
                Matrix rotationMatrix = Rotation.ToMatrix();
                if (rotationMatrix == null || !rotationMatrix.IsWellFormed)
                    return null;

                // The order is rotation, then translation, then the optional reflection, the same
                // order operator * uses.
                Matrix result = Translation.ToMatrix() * rotationMatrix;
                if (Mirror)
                    result = GetMirror() * result;

                return result;
            }

            /// <summary>
            /// Copies values into the existing Parameter objects instead of replacing them, so
            /// expression nodes built on this transform keep their references.
            /// </summary>
            public void Set(Transform other)
            {
                Mirror = other.Mirror;
                Translation.X.Value = other.Translation.X.Value;
                Translation.Y.Value = other.Translation.Y.Value;
                Translation.Z.Value = other.Translation.Z.Value;
                Rotation.Qw.Value = other.Rotation.Qw.Value;
                Rotation.Qx.Value = other.Rotation.Qx.Value;
                Rotation.Qy.Value = other.Rotation.Qy.Value;
                Rotation.Qz.Value = other.Rotation.Qz.Value;
            }

            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                yield return Rotation;
                yield return Translation;
            }

            /// <summary>
            /// Transform holds no derived value of its own; Rotation and Translation refresh
            /// themselves.
            /// </summary>
            public override void Update()
            {
            }

            /// <summary>
            /// Treats the vector as a position, applying rotation plus translation and then the
            /// reflection. The Direction overload skips the translation.
            /// </summary>
            public static FVector operator *(Transform transform, Vector vector)
            {
                FVector result = new VectorSum(1d, transform.Rotation * vector, 1d, transform.Translation);
                if (transform.Mirror)
                    result = new MirroredVector(result);

                return result;
            }

            /// <summary>
            /// Directions are only rotated and reflected, so they stay unit length while the
            /// quaternion has unit length.
            /// </summary>
            public static FVector operator *(Transform transform, Direction direction)
            {
                FVector result = new RotatedVector(transform.Rotation, direction.UnitVector);
                if (transform.Mirror)
                    result = new MirroredVector(result);

                return result;
            }
        }

        /// <summary>
        /// The translation as an FVector over its own three parameters X, Y and Z. Its gradient is
        /// the identity, and M is the component-wise absolute value.
        /// </summary>
        public class Translation : FVector
        {
            public ConstraintSolver.Parameter X;
            public ConstraintSolver.Parameter Y;
            public ConstraintSolver.Parameter Z;

            /// <summary>
            /// Construct runs after the parameters exist because it collects them through
            /// Dependents and then calls Update.
            /// </summary>
            public Translation(Matrix m)
            {
                Vector translation = m.Translation;
                X = new ConstraintSolver.Parameter(translation.X);
                Y = new ConstraintSolver.Parameter(translation.Y);
                Z = new ConstraintSolver.Parameter(translation.Z);
                Construct();
            }

            public Matrix ToMatrix()
            {
                return Matrix.CreateTranslation(new Vector(X.Value, Y.Value, Z.Value));
            }

            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                yield return X;
                yield return Y;
                yield return Z;
            }

            /// <summary>
            /// Update never writes Ddf, because the value is linear in X, Y and Z.
            /// </summary>
            public override void Update()
            {
                double x = X.Value;
                double y = Y.Value;
                double z = Z.Value;
                F = new Vector(x, y, z);
                Df[0] = new Vector(1d, 0d, 0d);
                Df[1] = new Vector(0d, 1d, 0d);
                Df[2] = new Vector(0d, 0d, 1d);
                M = new Vector(Math.Abs(x), Math.Abs(y), Math.Abs(z));
            }
        }

        public class Rotation : ConstraintSolver.IterationData
        {
            public ConstraintSolver.Parameter Qw;
            public ConstraintSolver.Parameter Qx;
            public ConstraintSolver.Parameter Qy;
            public ConstraintSolver.Parameter Qz;
            /// <summary>
            /// Snapshot of the four parameters, refreshed by Update. RotatedVector and
            /// QuaternionNormalizationConstraint read this snapshot rather than the parameters, so
            /// it must be updated after the values change.
            /// </summary>
            public Quaternion Quaternion;

            /// <summary>
            /// Builds the quaternion (cos(a/2), sin(a/2)·axis) from the matrix's rotation axis and
            /// angle. Example: 90° about z gives (0.7071, 0, 0, 0.7071).
            /// </summary>
            public Rotation(Matrix m)
            {
                Direction axis;
                double angle;
                m.TryGetRotation(out axis, out angle);
                double cosHalf = Math.Cos(angle / 2d);
                double sinHalf = Math.Sin(angle / 2d);
                Qw = new ConstraintSolver.Parameter(cosHalf);
                Qx = new ConstraintSolver.Parameter(sinHalf * axis[0]);
                Qy = new ConstraintSolver.Parameter(sinHalf * axis[1]);
                Qz = new ConstraintSolver.Parameter(sinHalf * axis[2]);
                Update();
            }

            /// <summary>
            /// Reverses the constructor with angle = 2·atan2(|q|, w), which does not depend on the
            /// quaternion's length; a zero vector part is read as no rotation. Example: (0.7071, 0,
            /// 0, 0.7071) gives 2·atan2(0.7071, 0.7071) = π/2 about z.
            /// </summary>
            public Matrix ToMatrix()
            {
                Vector axisVector = new Vector(Qx.Value, Qy.Value, Qz.Value);
                Direction axis = axisVector.Direction;
                if (axis.IsZero)
                    return Matrix.Identity;

                double angle = Math.Atan2(axisVector.Magnitude, Qw.Value) * 2d;
                ILine rotationAxis = new Line(Point3D.Origin, axis);
                return Matrix.CreateRotationAboutAxis(rotationAxis, angle);
            }

            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                yield return Qw;
                yield return Qx;
                yield return Qy;
                yield return Qz;
            }

            public override void Update()
            {
                double w = Qw.Value;
                double x = Qx.Value;
                double y = Qy.Value;
                double z = Qz.Value;
                Quaternion = new Quaternion(w, new Vector(x, y, z));
            }

            /// <summary>
            /// Rotates a fixed vector by this rotation, as a function of the quaternion parameters.
            /// </summary>
            public static RotatedVector operator *(Rotation rotation, Vector vector)
            {
                return new RotatedVector(rotation, vector);
            }
        }

        /// <summary>
        /// Plain value that holds the scalar part W and the vector part Q of a quaternion.
        /// </summary>
        public struct Quaternion
        {
            public double W;
            public Vector Q;

            public Quaternion(double w, Vector q)
            {
                Q = q;
                W = w;
            }
        }

        /// <summary>
        /// Reflects another FVector in the XY plane. The z component of the value and of every
        /// first and second derivative is negated, while M and Dm are copied because a reflection
        /// keeps magnitudes.
        /// </summary>
        public class MirroredVector : FVector
        {
            private FVector vector;

            public MirroredVector(FVector vector)
            {
                this.vector = vector;
                Construct();
            }

            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                yield return vector;
            }

            public override void Update()
            {
                F = new Vector(vector.F.X, vector.F.Y, -vector.F.Z);
                // indices[0] gives, for each parameter of the single operand, its position in this
                // node's parameter list.
                int[] map = indices[0];
                for (int i = 0; i < map.Length; i++)
                {
                    Df[map[i]] = new Vector(vector.Df[i].X, vector.Df[i].Y, -vector.Df[i].Z);
                    for (int j = 0; j < map.Length; j++)
                        Ddf[map[i], map[j]] = new Vector(vector.Ddf[i, j].X, vector.Ddf[i, j].Y, -vector.Ddf[i, j].Z);
                }

                M = vector.M;
                for (int i = 0; i < map.Length; i++)
                    Dm[map[i]] = vector.Dm[i];
            }
        }

        /// <summary>
        /// A constant vector rotated by the quaternion as q·v·q̄, as a function of the four
        /// parameters in Rotation's order Qw, Qx, Qy, Qz. The formula does not divide by |q|², so a
        /// non-unit quaternion also scales the result by |q|². Keeping |q| = 1, as
        /// QuaternionNormalizationConstraint requires, preserves lengths.
        /// </summary>
        public class RotatedVector : FVector
        {
            public Rotation Rotation;
            public Vector Vector;

            public RotatedVector(Rotation rotation, Vector direction)
            {
                Rotation = rotation;
                Vector = direction;
                Df = new Vector[4];
                Ddf = new Vector[4, 4];
                Dm = new Vector[4];
                Construct();
            }

            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                yield return Rotation;
            }

            public override void Update()
            {
                Quaternion quaternion = Rotation.Quaternion;
                double vx = Vector.X;
                double vy = Vector.Y;
                double vz = Vector.Z;
                double w = quaternion.W;
                double qx = quaternion.Q.X;
                double qy = quaternion.Q.Y;
                double qz = quaternion.Q.Z;

                double sumYZ = qy * vy + qz * vz;
                double sumZX = qz * vz + qx * vx;
                double sumXY = qx * vx + qy * vy;
                double crossX = qy * vz - qz * vy;
                double crossY = qz * vx - qx * vz;
                double crossZ = qx * vy - qy * vx;

                // Example: w = qz = 0.7071 (90° about z) and v = (1,0,0) give crossY = 0.7071. So
                // rx = 0, ry = 2·w·crossY = 1 and rz = 0, and F = (0,1,0).
                double rx = (w * w + qx * qx - qy * qy - qz * qz) * vx;
                double ry = (w * w - qx * qx + qy * qy - qz * qz) * vy;
                double rz = (w * w - qx * qx - qy * qy + qz * qz) * vz;
                rx += 2d * (qx * sumYZ + w * crossX);
                ry += 2d * (qy * sumZX + w * crossY);
                rz += 2d * (qz * sumXY + w * crossZ);

                // dot is 2(q·v), the derivative of each component with respect to its own
                // quaternion component: ∂rx/∂qx = ∂ry/∂qy = ∂rz/∂qz.
                double dot = 2d * (qx * vx + sumYZ);

                F = new Vector(rx, ry, rz);
                // Df[0] is the derivative with respect to w, and Df[1], Df[2] and Df[3] are the
                // derivatives with respect to qx, qy and qz.
                Df[0] = new Vector(2d * (w * vx + crossX), 2d * (w * vy + crossY), 2d * (w * vz + crossZ));
                Df[1] = new Vector(dot, 2d * (-crossZ - w * vz), 2d * (crossY + w * vy));
                Df[2] = new Vector(2d * (crossZ + w * vz), dot, 2d * (-crossX - w * vx));
                Df[3] = new Vector(2d * (-crossY - w * vy), 2d * (crossX + w * vx), dot);

                // The second derivatives do not depend on the quaternion because the result is
                // quadratic in it. Only the upper triangle is computed; the rest is mirrored from
                // it.
                Ddf[0, 0] = new Vector(2d * vx, 2d * vy, 2d * vz);
                Ddf[0, 1] = new Vector(0d, -2d * vz, 2d * vy);
                Ddf[0, 2] = new Vector(2d * vz, 0d, -2d * vx);
                Ddf[0, 3] = new Vector(-2d * vy, 2d * vx, 0d);
                Ddf[1, 0] = Ddf[0, 1];
                Ddf[1, 1] = new Vector(2d * vx, -2d * vy, -2d * vz);
                Ddf[1, 2] = new Vector(2d * vy, 2d * vx, 0d);
                Ddf[1, 3] = new Vector(2d * vz, 0d, 2d * vx);
                Ddf[2, 0] = Ddf[0, 2];
                Ddf[2, 1] = Ddf[1, 2];
                Ddf[2, 2] = new Vector(-2d * vx, 2d * vy, -2d * vz);
                Ddf[2, 3] = new Vector(0d, 2d * vz, 2d * vy);
                Ddf[3, 0] = Ddf[0, 3];
                Ddf[3, 1] = Ddf[1, 3];
                Ddf[3, 2] = Ddf[2, 3];
                Ddf[3, 3] = new Vector(-2d * vx, -2d * vy, 2d * vz);

                // magnitude bounds from the absolute values
                double absVx = Math.Abs(vx);
                double absVy = Math.Abs(vy);
                double absVz = Math.Abs(vz);
                double absW = Math.Abs(w);
                double absQx = Math.Abs(qx);
                double absQy = Math.Abs(qy);
                double absQz = Math.Abs(qz);

                double absSumYZ = absQy * absVy + absQz * absVz;
                double absSumZX = absQz * absVz + absQx * absVx;
                double absSumXY = absQx * absVx + absQy * absVy;
                double absCrossX = absQy * absVz + absQz * absVy;
                double absCrossY = absQz * absVx + absQx * absVz;
                double absCrossZ = absQx * absVy + absQy * absVx;

                // Each term of F is taken with its absolute value and every sign made positive, so
                // M bounds |F| component by component. The mixed-sign diagonal factor becomes |w|²
                // + |q|².
                double mx = (absW * absW + absQx * absQx + absQy * absQy + absQz * absQz) * absVx;
                double my = (absW * absW + absQx * absQx + absQy * absQy + absQz * absQz) * absVy;
                double mz = (absW * absW + absQx * absQx + absQy * absQy + absQz * absQz) * absVz;
                mx += 2d * (absQx * absSumYZ + absW * absCrossX);
                my += 2d * (absQy * absSumZX + absW * absCrossY);
                mz += 2d * (absQz * absSumXY + absW * absCrossZ);

                double absDot = 2d * (absQx * absVx + absSumYZ);

                M = new Vector(mx, my, mz);
                // Dm follows Df with the same substitution of absolute values and positive signs.
                Dm[0] = new Vector(2d * (absW * absVx + absCrossX), 2d * (absW * absVy + absCrossY), 2d * (absW * absVz + absCrossZ));
                Dm[1] = new Vector(absDot, 2d * (absCrossZ + absW * absVz), 2d * (absCrossY + absW * absVy));
                Dm[2] = new Vector(2d * (absCrossZ + absW * absVz), absDot, 2d * (absCrossX + absW * absVx));
                Dm[3] = new Vector(2d * (absCrossY + absW * absVy), 2d * (absCrossX + absW * absVx), absDot);
            }
        }

        /// <summary>
        /// One component of an FVector as an FDouble; index 0, 1 and 2 select x, y and z. The
        /// Create methods use it to turn vector equations into scalar residuals.
        /// </summary>
        public class VectorIndex : FDouble
        {
            private FVector vector;
            private int index;

            public VectorIndex(FVector vector, int index)
            {
                this.vector = vector;
                this.index = index;
                Construct();
            }

            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                yield return vector;
            }

            public override void Update()
            {
                // Clearing comes first because the loops below add into Df, Ddf and Dm.
                Clear();
                F = vector.F[index];
                int[] map = indices[0];
                for (int i = 0; i < map.Length; i++)
                    Df[map[i]] += vector.Df[map[i]][index];

                for (int i = 0; i < map.Length; i++)
                {
                    for (int j = 0; j < map.Length; j++)
                        Ddf[i, j] += vector.Ddf[map[i], map[j]][index];
                }

                M = vector.M[index];
                for (int i = 0; i < map.Length; i++)
                    Dm[map[i]] += vector.Dm[map[i]][index];
            }
        }

        /// <summary>
        /// Common state of every expression node: F is the value, Df and Ddf the first and second
        /// derivatives, M a magnitude estimate of F and Dm its derivatives, all taken over the
        /// node's own parameter list. Each concrete node in this class calls Construct from its
        /// constructor, after its operands are set.
        /// </summary>
        public abstract class Function<T> : ConstraintSolver.IterationData
        {
            public T F;
            public T[] Df;
            public T[,] Ddf;
            public T M;
            public T[] Dm;
            public int Nparam;
            /// <summary>
            /// indices[k] lists, for the k-th operand from Dependents, the position in this node's
            /// list of each of that operand's parameters. Update uses it to scatter operand
            /// derivatives.
            /// </summary>
            protected int[][] indices;

            /// <summary>
            /// Collects the parameters, sizes the arrays to Nparam and evaluates once. Operands
            /// must be assigned before this runs because DependentParameters reads Dependents.
            /// </summary>
            protected virtual void Construct()
            {
                List<ConstraintSolver.Parameter> parameters = new List<ConstraintSolver.Parameter>(DependentParameters());
                Nparam = parameters.Count;
                Df = new T[Nparam];
                Ddf = new T[Nparam, Nparam];
                Dm = new T[Nparam];
                Update();
            }

            /// <summary>
            /// Zeroes the derivative arrays before a node adds operand contributions into them. F
            /// and M are assigned rather than accumulated, so they are not cleared.
            /// </summary>
            protected virtual void Clear()
            {
                Array.Clear(Df, 0, Df.Length);
                Array.Clear(Ddf, 0, Ddf.Length);
                Array.Clear(Dm, 0, Dm.Length);
            }

            /// <summary>
            /// Built once and cached in dependentParameters; later calls return the same array and
            /// leave indices unchanged. The array is ordered by the positions in parameterIndices,
            /// so Df[i] belongs to dependentParameters[i].
            /// </summary>
            public override IEnumerable<ConstraintSolver.Parameter> DependentParameters()
            {
                if (dependentParameters != null)
                    return dependentParameters;

                Dictionary<ConstraintSolver.Parameter, int> parameterIndices;
                int parameterCount;
                ConstraintSolver.ConstraintBlock.SetIndices(new List<ConstraintSolver.IterationData>(Dependents()), out parameterIndices, out indices, out parameterCount);

                dependentParameters = new ConstraintSolver.Parameter[parameterIndices.Count];
                foreach (KeyValuePair<ConstraintSolver.Parameter, int> pair in parameterIndices)
                    dependentParameters[pair.Value] = pair.Key;

                return dependentParameters;
            }
        }

        /// <summary>
        /// Cross product of two FVectors with product-rule derivatives: d(a×b) = da×b + a×db. The
        /// second derivatives combine dda×b, a×ddb and the mixed da×db terms.
        /// </summary>
        private class CrossFunction : FVector
        {
            private readonly FVector vector1;
            private readonly FVector vector2;

            public CrossFunction(FVector vector1, FVector vector2)
            {
                this.vector1 = vector1;
                this.vector2 = vector2;
                Construct();
            }

            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                yield return vector1;
                yield return vector2;
            }

            public override void Update()
            {
                Clear();
                F = Vector.Cross(vector1.F, vector2.F);
                int[] firstMap = indices[0];
                int[] secondMap = indices[1];

                for (int i = 0; i < firstMap.Length; i++)
                    Df[firstMap[i]] += Vector.Cross(vector1.Df[i], vector2.F);
                for (int i = 0; i < secondMap.Length; i++)
                    Df[secondMap[i]] += Vector.Cross(vector1.F, vector2.Df[i]);

                for (int i = 0; i < firstMap.Length; i++)
                {
                    int row = firstMap[i];
                    Ddf[row, row] += Vector.Cross(vector1.Ddf[i, i], vector2.F);
                    for (int j = i + 1; j < firstMap.Length; j++)
                    {
                        int column = firstMap[j];
                        Vector term = Vector.Cross(vector1.Ddf[i, j], vector2.F);
                        Ddf[row, column] += term;
                        Ddf[column, row] += term;
                    }
                }

                // When a parameter feeds both operands, row equals column and the term is added
                // twice. That supplies the factor 2 of the mixed term in the second derivative.
                for (int i = 0; i < firstMap.Length; i++)
                {
                    for (int j = 0; j < secondMap.Length; j++)
                    {
                        int row = firstMap[i];
                        int column = secondMap[j];
                        Vector term = Vector.Cross(vector1.Df[i], vector2.Df[j]);
                        Ddf[column, row] += term;
                        Ddf[row, column] += term;
                    }
                }

                for (int i = 0; i < secondMap.Length; i++)
                {
                    int row = secondMap[i];
                    Ddf[row, row] += Vector.Cross(vector1.F, vector2.Ddf[i, i]);
                    for (int j = i + 1; j < secondMap.Length; j++)
                    {
                        int column = secondMap[j];
                        Vector term = Vector.Cross(vector1.F, vector2.Ddf[i, j]);
                        Ddf[row, column] += term;
                        Ddf[column, row] += term;
                    }
                }

                // MCross adds every product as a magnitude, so M bounds each component of a×b from
                // the operands' bounds.
                M = TransformedLine.MCross(vector1.M, vector2.M);
                for (int i = 0; i < firstMap.Length; i++)
                    Dm[firstMap[i]] += TransformedLine.MCross(vector1.Dm[i], vector2.M);
                for (int i = 0; i < secondMap.Length; i++)
                    Dm[secondMap[i]] += TransformedLine.MCross(vector1.M, vector2.Dm[i]);
            }
        }

        /// <summary>
        /// Dot product of two FVectors as an FDouble, with the same product-rule structure as
        /// CrossFunction.
        /// </summary>
        private class DotFunction : FDouble
        {
            private readonly FVector vector1;
            private readonly FVector vector2;

            public DotFunction(FVector vector1, FVector vector2)
            {
                this.vector1 = vector1;
                this.vector2 = vector2;
                Construct();
            }

            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                yield return vector1;
                yield return vector2;
            }

            public override void Update()
            {
                Clear();
                F = Vector.Dot(vector1.F, vector2.F);
                int[] firstMap = indices[0];
                int[] secondMap = indices[1];

                for (int i = 0; i < firstMap.Length; i++)
                    Df[firstMap[i]] += Vector.Dot(vector1.Df[i], vector2.F);
                for (int i = 0; i < secondMap.Length; i++)
                    Df[secondMap[i]] += Vector.Dot(vector1.F, vector2.Df[i]);

                for (int i = 0; i < firstMap.Length; i++)
                {
                    int row = firstMap[i];
                    Ddf[row, row] += Vector.Dot(vector1.Ddf[i, i], vector2.F);
                    for (int j = i + 1; j < firstMap.Length; j++)
                    {
                        int column = firstMap[j];
                        double term = Vector.Dot(vector1.Ddf[i, j], vector2.F);
                        Ddf[row, column] += term;
                        Ddf[column, row] += term;
                    }
                }

                for (int i = 0; i < firstMap.Length; i++)
                {
                    for (int j = 0; j < secondMap.Length; j++)
                    {
                        int row = firstMap[i];
                        int column = secondMap[j];
                        // A parameter shared by both operands lands on the diagonal twice, which
                        // gives 2·a'·b' there.
                        double term = Vector.Dot(vector1.Df[i], vector2.Df[j]);
                        Ddf[column, row] += term;
                        Ddf[row, column] += term;
                    }
                }

                for (int i = 0; i < secondMap.Length; i++)
                {
                    int row = secondMap[i];
                    Ddf[row, row] += Vector.Dot(vector1.F, vector2.Ddf[i, i]);
                    for (int j = i + 1; j < secondMap.Length; j++)
                    {
                        int column = secondMap[j];
                        double term = Vector.Dot(vector1.F, vector2.Ddf[i, j]);
                        Ddf[row, column] += term;
                        Ddf[column, row] += term;
                    }
                }

                // M bounds |a·b| by Σ Ma_i·Mb_i, provided the operands' M bound their components.
                M = Vector.Dot(vector1.M, vector2.M);
                for (int i = 0; i < firstMap.Length; i++)
                    Dm[firstMap[i]] += Vector.Dot(vector1.Dm[i], vector2.M);
                for (int i = 0; i < secondMap.Length; i++)
                    Dm[secondMap[i]] += Vector.Dot(vector1.M, vector2.Dm[i]);
            }
        }

        /// <summary>
        /// A scalar function times a vector function, with product-rule derivatives; FDouble *
        /// FVector builds it.
        /// </summary>
        public class VectorScale : FVector
        {
            private FDouble scale;
            private FVector vector;

            public VectorScale(FDouble scale, FVector vector)
            {
                this.scale = scale;
                this.vector = vector;
                Construct();
            }

            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                yield return scale;
                yield return vector;
            }

            public override void Update()
            {
                Clear();
                F = scale.F * vector.F;
                int[] scaleMap = indices[0];
                int[] vectorMap = indices[1];

                for (int i = 0; i < scaleMap.Length; i++)
                    Df[scaleMap[i]] += scale.Df[i] * vector.F;
                for (int i = 0; i < vectorMap.Length; i++)
                    Df[vectorMap[i]] += scale.F * vector.Df[i];

                for (int i = 0; i < scaleMap.Length; i++)
                {
                    int row = scaleMap[i];
                    Ddf[row, row] += scale.Ddf[i, i] * vector.F;
                    for (int j = i + 1; j < scaleMap.Length; j++)
                    {
                        int column = scaleMap[j];
                        Vector term = scale.Ddf[i, j] * vector.F;
                        Ddf[row, column] += term;
                        Ddf[column, row] += term;
                    }
                }

                for (int i = 0; i < scaleMap.Length; i++)
                {
                    for (int j = 0; j < vectorMap.Length; j++)
                    {
                        int row = scaleMap[i];
                        int column = vectorMap[j];
                        Vector term = scale.Df[i] * vector.Df[j];
                        Ddf[column, row] += term;
                        Ddf[row, column] += term;
                    }
                }

                for (int i = 0; i < vectorMap.Length; i++)
                {
                    int row = vectorMap[i];
                    Ddf[row, row] += scale.F * vector.Ddf[i, i];
                    for (int j = i + 1; j < vectorMap.Length; j++)
                    {
                        int column = vectorMap[j];
                        Vector term = scale.F * vector.Ddf[i, j];
                        Ddf[row, column] += term;
                        Ddf[column, row] += term;
                    }
                }

                M = scale.M * vector.M;
                for (int i = 0; i < scaleMap.Length; i++)
                    Dm[scaleMap[i]] += scale.Dm[i] * vector.M;
                for (int i = 0; i < vectorMap.Length; i++)
                    Dm[vectorMap[i]] += scale.M * vector.Dm[i];
            }
        }

        /// <summary>
        /// c1·value1 + c2·value2 with fixed coefficients. The derivatives are the weighted sums of
        /// the operands' derivatives, scattered through indices. M = |c1|·M1 + |c2|·M2 keeps a
        /// bound by the triangle inequality; for example, D1 - D2 uses c2 = -1 but adds M2 with
        /// weight 1.
        /// </summary>
        public class Sum : FDouble
        {
            private FDouble value1;
            private FDouble value2;
            private double c1;
            private double c2;

            public Sum(double c1, FDouble value1, double c2, FDouble value2)
            {
                this.value1 = value1;
                this.value2 = value2;
                this.c1 = c1;
                this.c2 = c2;
                Construct();
            }

            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                yield return value1;
                yield return value2;
            }

            public override void Update()
            {
                Clear();
                F = c1 * value1.F + c2 * value2.F;
                int[] firstMap = indices[0];
                int[] secondMap = indices[1];

                for (int i = 0; i < firstMap.Length; i++)
                    Df[firstMap[i]] += c1 * value1.Df[i];
                for (int i = 0; i < secondMap.Length; i++)
                    Df[secondMap[i]] += c2 * value2.Df[i];

                // The paired arrays let one loop add each operand's second derivatives with its
                // own coefficient.
                FDouble[] values = new FDouble[] { value1, value2 };
                double[] coefficients = new double[] { c1, c2 };
                for (int k = 0; k < indices.Length; k++)
                {
                    int[] map = indices[k];
                    for (int i = 0; i < map.Length; i++)
                    {
                        for (int j = 0; j < map.Length; j++)
                            Ddf[map[i], map[j]] += coefficients[k] * values[k].Ddf[i, j];
                    }
                }

                double absC1 = Math.Abs(c1);
                double absC2 = Math.Abs(c2);
                M = absC1 * value1.M + absC2 * value2.M;
                for (int i = 0; i < firstMap.Length; i++)
                    Dm[firstMap[i]] += absC1 * value1.Dm[i];
                for (int i = 0; i < secondMap.Length; i++)
                    Dm[secondMap[i]] += absC2 * value2.Dm[i];
            }
        }

        /// <summary>
        /// The vector counterpart of Sum: c1·vector1 + c2·vector2 with weighted derivatives and a
        /// triangle-inequality M.
        /// </summary>
        public class VectorSum : FVector
        {
            private FVector vector1;
            private FVector vector2;
            private double c1;
            private double c2;

            public VectorSum(double c1, FVector vector1, double c2, FVector vector2)
            {
                this.vector1 = vector1;
                this.vector2 = vector2;
                this.c1 = c1;
                this.c2 = c2;
                Construct();
            }

            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                yield return vector1;
                yield return vector2;
            }

            public override void Update()
            {
                Clear();
                F = c1 * vector1.F + c2 * vector2.F;
                int[] firstMap = indices[0];
                int[] secondMap = indices[1];

                for (int i = 0; i < firstMap.Length; i++)
                    Df[firstMap[i]] += c1 * vector1.Df[i];
                for (int i = 0; i < secondMap.Length; i++)
                    Df[secondMap[i]] += c2 * vector2.Df[i];

                FVector[] vectors = new FVector[] { vector1, vector2 };
                double[] coefficients = new double[] { c1, c2 };
                for (int k = 0; k < indices.Length; k++)
                {
                    int[] map = indices[k];
                    for (int i = 0; i < map.Length; i++)
                    {
                        for (int j = 0; j < map.Length; j++)
                            Ddf[map[i], map[j]] += coefficients[k] * vectors[k].Ddf[i, j];
                    }
                }

                double absC1 = Math.Abs(c1);
                double absC2 = Math.Abs(c2);
                M = absC1 * vector1.M + absC2 * vector2.M;
                for (int i = 0; i < firstMap.Length; i++)
                    Dm[firstMap[i]] += absC1 * vector1.Dm[i];
                for (int i = 0; i < secondMap.Length; i++)
                    Dm[secondMap[i]] += absC2 * vector2.Dm[i];
            }
        }

        /// <summary>
        /// A scalar function g of several inner FDoubles. A subclass's Evaluate sets F and M and
        /// fills dfs (∂g/∂f_k), ddfs (∂²g/∂f_k∂f_l) and dms. Update then applies the chain rule to
        /// express everything over the parameters.
        /// </summary>
        public abstract class FunctionComposition : FDouble
        {
            protected double[] dfs;
            protected double[,] ddfs;
            protected double[] dms;
            private FDouble[] functionDependents;

            public abstract void Evaluate();

            public abstract IEnumerable<FDouble> FunctionDependents();

            /// <summary>
            /// functionDependents must be filled before base.Construct. That call collects
            /// parameters through Dependents and then runs Update, which writes into dfs, ddfs and
            /// dms.
            /// </summary>
            protected override void Construct()
            {
                functionDependents = new List<FDouble>(FunctionDependents()).ToArray();
                int count = functionDependents.Length;
                dfs = new double[count];
                ddfs = new double[count, count];
                dms = new double[count];
                base.Construct();
            }

            protected override void Clear()
            {
                int count = functionDependents.Length;
                Array.Clear(dfs, 0, count);
                Array.Clear(ddfs, 0, count * count);
                Array.Clear(dms, 0, count);
                base.Clear();
            }

            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                return functionDependents;
            }

            public override void Update()
            {
                Clear();
                Evaluate();

                // chain rule over the inner functions
                for (int k = 0; k < indices.Length; k++)
                {
                    int[] map = indices[k];
                    for (int i = 0; i < map.Length; i++)
                        Df[map[i]] += dfs[k] * functionDependents[k].Df[i];
                }

                // The second derivative is Σ ∂g/∂f_k·f_k'' plus Σ ∂²g/∂f_k∂f_l·f_k'·f_l'. This
                // loop adds the first part, and the next loop adds the second over all operand
                // pairs.
                for (int k = 0; k < indices.Length; k++)
                {
                    int[] map = indices[k];
                    for (int i = 0; i < map.Length; i++)
                    {
                        for (int j = 0; j < map.Length; j++)
                            Ddf[map[i], map[j]] += dfs[k] * functionDependents[k].Ddf[i, j];
                    }
                }

                for (int k = 0; k < indices.Length; k++)
                {
                    int[] rowMap = indices[k];
                    for (int l = 0; l < indices.Length; l++)
                    {
                        int[] columnMap = indices[l];
                        for (int i = 0; i < rowMap.Length; i++)
                        {
                            for (int j = 0; j < columnMap.Length; j++)
                                Ddf[rowMap[i], columnMap[j]] += ddfs[k, l] * functionDependents[k].Df[i] * functionDependents[l].Df[j];
                        }
                    }
                }

                // dms weights each operand's Dm, while M itself comes straight from Evaluate.
                for (int k = 0; k < indices.Length; k++)
                {
                    int[] map = indices[k];
                    for (int i = 0; i < map.Length; i++)
                        Dm[map[i]] += dms[k] * functionDependents[k].Dm[i];
                }
            }
        }

        /// <summary>
        /// Computes scale·x·y. The constructor takes y before x, and FDouble * FDouble passes its
        /// left operand as y, which does not change the product.
        /// </summary>
        public class Mul : FunctionComposition
        {
            private FDouble x;
            private FDouble y;
            private double scale;

            public Mul(FDouble y, FDouble x, double scale)
            {
                this.x = x;
                this.y = y;
                this.scale = scale;
                Construct();
            }

            public override IEnumerable<FDouble> FunctionDependents()
            {
                yield return x;
                yield return y;
            }

            public override void Evaluate()
            {
                F = scale * x.F * y.F;
                dfs[0] = scale * y.F;
                dfs[1] = scale * x.F;
                ddfs[0, 0] = 0d;
                // The only non-zero second derivative of scale·x·y is the mixed one, equal to
                // scale.
                ddfs[0, 1] = scale;
                ddfs[1, 0] = scale;
                ddfs[1, 1] = 0d;
                double absScale = Math.Abs(scale);
                M = absScale * x.M * y.M;
                dms[0] = 10d * absScale * y.M;
                dms[1] = 10d * absScale * x.M;
            }
        }

        /// <summary>
        /// Computes scale·atan2(y, x), with y first in the constructor. The gear and rack
        /// constraints use it to turn a vector's components in a plane into an angle, scaled by a
        /// radius or a sine.
        /// </summary>
        public class Atan : FunctionComposition
        {
            private FDouble x;
            private FDouble y;
            private double scale;
            /// <summary>
            /// Holds the last angle returned, starting at 0, and is exposed through
            /// StateParameters.
            /// </summary>
            private ConstraintSolver.Parameter previousF = new ConstraintSolver.Parameter(0d);

            public Atan(FDouble y, FDouble x, double scale)
            {
                this.x = x;
                this.y = y;
                this.scale = scale;
                Construct();
            }

            public override IEnumerable<ConstraintSolver.Parameter> StateParameters()
            {
                yield return previousF;
            }

            public override IEnumerable<FDouble> FunctionDependents()
            {
                yield return x;
                yield return y;
            }

            public override void Evaluate()
            {
                // keep the angle continuous with the previous iteration
                double angle = AngleHelper.ClampAround(Math.Atan2(y.F, x.F), previousF.Value);
                previousF.Value = angle;
                F = scale * angle;

                // Derivatives of atan2(y, x): ∂/∂x = -y/r², ∂/∂y = x/r², ∂²/∂x² = 2xy/r⁴ =
                // -∂²/∂y², and ∂²/∂x∂y = (y² - x²)/r⁴. Example: x = 1, y = 0 gives dx = 0, dy = 1,
                // dxx = 0 and dxy = -1.
                double radiusSquared = x.F * x.F + y.F * y.F;
                double dx = -y.F / radiusSquared;
                double dy = x.F / radiusSquared;
                double dxx = 2d * x.F * y.F / radiusSquared / radiusSquared;
                double dyy = -dxx;
                double dxy = (y.F * y.F - x.F * x.F) / radiusSquared / radiusSquared;

                // Index 0 is x and index 1 is y, matching the order in FunctionDependents.
                dfs[0] = scale * dx;
                dfs[1] = scale * dy;
                ddfs[0, 0] = scale * dxx;
                ddfs[0, 1] = scale * dxy;
                ddfs[1, 0] = scale * dxy;
                ddfs[1, 1] = scale * dyy;

                double absScale = Math.Abs(scale);
                M = 10d * Math.Abs(F);
                dms[0] = 10d * absScale * Math.Abs(dx);
                dms[1] = 10d * absScale * Math.Abs(dy);
            }
        }

        /// <summary>
        /// Wraps an FDouble as a solver constraint. Get reports F, writes the Nparam gradient
        /// entries into df starting at di, and reports M. Derivative(index) exposes one gradient
        /// entry as its own object for the Lagrangian solver.
        /// </summary>
        public class FunctionConstraint : ConstraintSolver.Constraint, ConstraintSolver.LagrangianSolver.IHasDerivative
        {
            private FDouble function;

            public FunctionConstraint(FDouble function)
            {
                this.function = function;
            }

            public override void Get(out double f, int di, double[] df, out double m)
            {
                f = function.F;
                for (int i = 0; i < function.Nparam; i++)
                    df[di++] = function.Df[i];

                m = function.M;
            }

            public ConstraintSolver.LagrangianSolver.ConstraintDerivative Derivative(int index)
            {
                return new ConstraintDerivative(function, index);
            }

            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                yield return function;
            }

            /// <summary>
            /// Treats ∂F/∂p_index as a function: its value is Df[index], its gradient is row index
            /// of Ddf, and its magnitude is Dm[index].
            /// </summary>
            public class ConstraintDerivative : ConstraintSolver.LagrangianSolver.ConstraintDerivative
            {
                private FDouble function;
                private int index;

                public ConstraintDerivative(FDouble function, int index)
                {
                    this.function = function;
                    this.index = index;
                }

                public override IEnumerable<ConstraintSolver.IterationData> Dependents()
                {
                    yield return function;
                }

                public override void Get(out double f, int di, double[] df, out double m)
                {
                    f = function.Df[index];
                    m = function.Dm[index];
                    for (int i = 0; i < function.Nparam; i++)
                        df[di++] = function.Ddf[index, i];
                }
            }
        }

        /// <summary>
        /// A plane carried by a transform in the form Normal·x + D = 0, with D = -n·origin before
        /// the transform. Moving by R and t gives D' = D - Normal'·t, since Normal'·(R·x + t) + D'
        /// must equal n·x + D. With Mirror the translation is reflected too, because the dot
        /// survives reflecting both factors. Example: z = 2 with normal (0,0,1) moved by (0,0,3)
        /// gives D = -2 - 3 = -5, the plane z = 5.
        /// </summary>
        private class TransformedPlane
        {
            public readonly FVector Normal;
            public readonly FDouble D;

            public TransformedPlane(Transform transform, IPlane plane)
            {
                Direction normal = plane.Direction;
                double offset = -Vector.Dot(plane.Direction, plane.Origin - Point3D.Origin);
                Normal = transform * normal;

                if (transform.Mirror)
                    D = new CDouble(offset) - Normal * new MirroredVector(transform.Translation);
                else
                    D = new CDouble(offset) - Normal * transform.Translation;
            }
        }

        /// <summary>
        /// A line carried by a transform in Plücker form. Parallel is the transformed direction d,
        /// and Perpendicular the moment d × o for a point o on the line; (o + d) × o equals d × o.
        /// Moving by R and t gives R(d × o) + d' × t. With Mirror the rotated moment is negated
        /// after reflection, because reflecting both factors of a cross product reflects and
        /// negates the result.
        /// </summary>
        private class TransformedLine
        {
            public readonly FVector Perpendicular;
            public readonly FVector Parallel;
            public readonly FVector Origin;

            public TransformedLine(Transform transform, ILine line)
            {
                Vector origin = line.Origin - Point3D.Origin;
                Vector moment = Vector.Cross(line.Origin + 1d * line.Direction - Point3D.Origin, origin);
                Parallel = transform * line.Direction;

                if (transform.Mirror)
                {
                    MirroredVector mirroredMoment = new MirroredVector(transform.Rotation * moment);
                    Perpendicular = Parallel % new MirroredVector(transform.Translation) - mirroredMoment;
                }
                else
                {
                    RotatedVector rotatedMoment = transform.Rotation * moment;
                    Perpendicular = rotatedMoment + Parallel % transform.Translation;
                }

                // Origin = d × (d × o) = (d·o)d - o for a unit d, the negated foot of the
                // perpendicular from the world origin. Example: the line along z through (1,0,0)
                // has moment (0,1,0) and Origin (-1,0,0).
                Origin = Parallel % Perpendicular;
            }

            /// <summary>
            /// Bounds the cross product component-wise. For example, |(a × b)_x| ≤ |a_y||b_z| +
            /// |a_z||b_y| when a and b hold magnitude bounds.
            /// </summary>
            public static Vector MCross(Vector a, Vector b)
            {
                return new Vector(a[1] * b[2] + a[2] * b[1], a[2] * b[0] + a[0] * b[2], a[0] * b[1] + a[1] * b[0]);
            }
        }

        /// <summary>
        /// The operators build expression nodes: + and - give VectorSum, % gives the cross product,
        /// FVector * FVector gives the dot product as an FDouble, and FDouble * FVector gives a
        /// VectorScale.
        /// </summary>
        public class FVector : Function<Vector>
        {
            public static FVector operator +(FVector a, FVector b)
            {
                return new VectorSum(1d, a, 1d, b);
            }

            public static FVector operator -(FVector a, FVector b)
            {
                return new VectorSum(1d, a, -1d, b);
            }

            public static FVector operator %(FVector a, FVector b)
            {
                return new CrossFunction(a, b);
            }

            public static FDouble operator *(FVector a, FVector b)
            {
                return new DotFunction(a, b);
            }

            public static FVector operator *(FDouble a, FVector b)
            {
                return new VectorScale(a, b);
            }
        }

        /// <summary>
        /// + and - give Sum and * gives Mul. The implicit conversion wraps any FDouble in a
        /// FunctionConstraint, which lets the Create methods add residuals straight into a
        /// constraint collection.
        /// </summary>
        public class FDouble : Function<double>
        {
            public static FDouble operator +(FDouble a, FDouble b)
            {
                return new Sum(1d, a, 1d, b);
            }

            public static FDouble operator -(FDouble a, FDouble b)
            {
                return new Sum(1d, a, -1d, b);
            }

            public static FDouble operator *(FDouble a, FDouble b)
            {
                return new Mul(a, b, 1d);
            }

            public static implicit operator ConstraintSolver.Constraint(FDouble f)
            {
                return new FunctionConstraint(f);
            }
        }

        /// <summary>
        /// A constant vector with no parameters. Nparam is 0, so its derivative arrays are empty
        /// and it contributes only F.
        /// </summary>
        public class CVector : FVector
        {
            private Vector value;

            public CVector(Vector value)
            {
                this.value = value;
                Construct();
            }

            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                return new ConstraintSolver.IterationData[0];
            }

            public override void Update()
            {
                Clear();
                F = value;
            }
        }

        /// <summary>
        /// A constant scalar with no parameters. The Create methods also use it to freeze a
        /// residual's value at construction, as in rackConstraint -= new CDouble(rackConstraint.F).
        /// </summary>
        public class CDouble : FDouble
        {
            private double value;

            public CDouble(double value)
            {
                this.value = value;
                Construct();
            }

            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                return new ConstraintSolver.IterationData[0];
            }

            public override void Update()
            {
                Clear();
                F = value;
            }
        }

        /// <summary>
        /// The residual |q|² - 1 on the Rotation's quaternion snapshot, with gradient 2q in the
        /// order w, x, y, z and m = |q|² + 1. Example: (0.7071, 0, 0, 0.7071) gives f ≈ 0 and m ≈
        /// 2. It stops RotatedVector, which scales by |q|², from changing vector lengths.
        /// </summary>
        public class QuaternionNormalizationConstraint : ConstraintSolver.Constraint, ConstraintSolver.LagrangianSolver.IHasDerivative
        {
            private Rotation rotation;

            public QuaternionNormalizationConstraint(Rotation rotation)
            {
                this.rotation = rotation;
            }

            public override IEnumerable<ConstraintSolver.IterationData> Dependents()
            {
                yield return rotation;
            }

            public override void Get(out double f, int di, double[] df, out double m)
            {
                double w = rotation.Quaternion.W;
                double x = rotation.Quaternion.Q.X;
                double y = rotation.Quaternion.Q.Y;
                double z = rotation.Quaternion.Q.Z;
                f = w * w + x * x + y * y + z * z - 1d;
                df[di++] = 2d * w;
                df[di++] = 2d * x;
                df[di++] = 2d * y;
                df[di++] = 2d * z;
                m = w * w + x * x + y * y + z * z + 1d;
            }

            public ConstraintSolver.LagrangianSolver.ConstraintDerivative Derivative(int index)
            {
                return new ConstraintDerivative(rotation, index);
            }

            /// <summary>
            /// The derivative of |q|² - 1 with respect to component index, where 0 is w and 1 to 3
            /// are x, y and z, equals 2·q_index. Its own gradient has a single entry 2 at that
            /// component, since the Hessian of |q|² is 2·I.
            /// </summary>
            public class ConstraintDerivative : ConstraintSolver.LagrangianSolver.ConstraintDerivative
            {
                private Rotation rotation;
                private int index;

                public ConstraintDerivative(Rotation rotation, int index)
                {
                    this.rotation = rotation;
                    this.index = index;
                }

                public override IEnumerable<ConstraintSolver.IterationData> Dependents()
                {
                    yield return rotation;
                }

                public override void Get(out double f, int di, double[] df, out double m)
                {
                    if (index == 0)
                    {
                        f = 2d * rotation.Quaternion.W;
                        m = Math.Abs(2d * rotation.Quaternion.W);
                    }
                    else
                    {
                        f = 2d * rotation.Quaternion.Q[index - 1];
                        m = Math.Abs(2d * rotation.Quaternion.Q[index - 1]);
                    }

                    df[di + index] = 2d;
                }
            }
        }
    }
}
