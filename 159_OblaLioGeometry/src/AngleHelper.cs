using System;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.Geometry {

    /// <summary>
    /// Provides methods to compute angle-clamping and other angle functions, such as ToDegrees 
    /// and ToRadians, as well as GetAngle, TryGetAngle, CreateRotation GetAngle, Asin, Acos and GetAngle.
    /// </summary>
    public class AngleHelper {

        /// <summary>
        /// Static field rather than const, so it is computed once at type initialisation.
        /// </summary>
        private static double TwoPI = 2 * Math.PI;

        /// <summary>
        /// Zero degrees in radians.
        /// </summary>
        public const double RADIANS_IN_0_DEGREES = 0.0;

        /// <summary>
        /// A right angle (90 degrees) in radians.
        /// </summary>
        public const double HalfPi = Math.PI / 2;

        /// <summary>
        /// A full turn (360 degrees) in radians.
        /// </summary>
        public const double TwoPi = 2 * Math.PI;

        /// <summary>
        ///  Handy utility to project Radian measurements into a Degree system.
        /// </summary>
        /// <param name="radians">the Geometry Lib radians as units for precise mathematics</param>
        /// <returns>projection of radians into 360 degree system</returns>
        public static double ToDegrees(double radians) {
            return radians * 180 / Math.PI;
        }

        /// <summary>
        /// Handy utility to project Degree measurements into a Radian system.
        /// </summary>
        /// <param name="degrees">the degrees as units for use in the world</param>
        /// <returns>degrees projected into a radians precise system</returns>
        public static double ToRadians(double degrees) {
            return degrees * Math.PI / 180;
        }

        /// <summary>
        /// Clamp around periodicity a key position at clamp minus span.
        /// </summary>
        /// <param name="parameter">the parameter</param>
        /// <param name="clamp">want the parameter to be around the key position at clamp minus span</param>
        /// <param name="span">free parameter to determine how far from clamp the parameter is to be kept</param>
        /// <param name="epsilon">does not appear to be used.</param>
        /// <returns>A parameter close to (allowing rounding error) calmp - span but where the difference 
        /// equals span times a natural number</returns>
        public static double ClampMin(double parameter, double clamp, double span, double epsilon) {
            // A zero period cannot be divided by, so every parameter collapses to clamp.
            if (Accuracy.EqualDoubles(span, 0)) {
                return clamp;
            }
            // Values just under clamp snap to clamp instead of wrapping a whole span upward; this
            // window uses LengthAccuracy whatever the span.
            if (parameter < clamp && parameter > clamp - Accuracy.LengthAccuracy) {
                return clamp;
            }
            // Result lies in [clamp, clamp + span) for positive span: parameter 7, clamp 0, span 5
            // gives 7 - 5 * 1 = 2.
            return parameter - span * Math.Floor((parameter - clamp) / span);
        }

        /// <summary>
        /// Clamp around periodicity a key position at clamp plus span.
        /// </summary>
        /// <param name="parameter">the parameter</param>
        /// <param name="clamp">want the parameter to be around the key position at clamp plus span</param>
        /// <param name="span">free parameter to determine how far from clamp the parameter is to be kept</param>
        /// <param name="epsilon">does not appear to be used.</param>
        /// <returns>A parameter close to (allowing rounding error) calmp + span but where the difference 
        /// equals span times a natural number</returns>
        public static double ClampMax(double parameter, double clamp, double span, double epsilon) {
            // Mirrors ClampMin by negation, giving a result in (clamp - span, clamp].
            return -ClampMin(-parameter, -clamp, span, epsilon);
        }

        /// <summary>
        /// Wrap angle to be between clamp and clamp + 2PI.
        /// </summary>
        /// <param name="parameter">the parameter</param>
        /// <param name="clamp">lower bound of angle interval to wrap into</param>
        /// <returns>An angle between clamp and clamp + 2PI</returns>
        public static double ClampMin(double parameter, double clamp) {
            if (parameter < clamp && parameter > clamp - Accuracy.LengthAccuracy) {
                return clamp;
            }
            // Wraps into [clamp, clamp + 2pi): for 7.0 with clamp 0 the result is about 0.7168.
            return parameter - TwoPI * Math.Floor((parameter - clamp) / TwoPI);
        }

        /// <summary>
        /// Wrap angle to be between clamp and clamp - 2PI.
        /// </summary>
        /// <param name="parameter">the parameter</param>
        /// <param name="clamp">upper bound of angle interval to wrap into</param>
        /// <returns>An angle between clamp and clamp - 2PI</returns>
        public static double ClampMax(double parameter, double clamp) {
            return -ClampMin(-parameter, -clamp);
        }

        /// <summary>
        /// Wrap angle to be between clamp - PI and clamp + PI
        /// </summary>
        /// <param name="angle">the angle</param>
        /// <param name="clamp">center of interval to wrap into</param>
        /// <returns>An angle between clamp - PI and clamp + PI</returns>
        public static double ClampAround(double angle, double clamp) {
            // Delegates to ClampMin with clamp - pi as the lower bound, so the result lies in
            // [clamp - pi, clamp + pi).
            return ClampMin(angle, clamp - Math.PI);
        }

        /// <summary>
        /// Wrap parameter with periodicity span to be within span/2 around clamp.
        /// </summary>
        /// <param name="parameter">the parameter</param>
        /// <param name="clamp">median for the interval: parameter to wrap within span/2 around this value</param>
        /// <param name="span">the periodicity of the parameter function</param>
        /// <param name="epsilon">does not appear to be used.</param>
        /// <returns>A parameter within the range of [clamp-span/2, clamp+span/2] 
        /// differing from the clamp-value by the span-value up to number theoretic class 
        /// modulus span-value</returns>
        public static double ClampAround(double parameter, double clamp, double span, double epsilon) {
            return ClampMin(parameter, clamp - 0.5 * span, span, epsilon);
        }


        /// <summary>
        /// Check if passed in angle is close to 0, pi / 2, pi, 3/2 * pi or 2 * pi within the angle accuracy tolerance.
        /// </summary>
        /// <param name="radians">the angle</param>
        /// <returns>If radians truncated to [0,2pi] are -EqualAngles- 0, pi/2, pi, 3/2*pi or 2*pi</returns>
        public static bool IsHorizontalOrVertical(double radians) {
            // Wraps into [0, 2pi) first; 2pi is still tested because values just under 2pi stay
            // there.
            radians = ClampMin(radians, 0);
            if (Accuracy.EqualAngles(radians, 0) || Accuracy.EqualAngles(radians, Math.PI / 2) || Accuracy.EqualAngles(radians, Math.PI) || Accuracy.EqualAngles(radians, 3.0 / 2 * Math.PI) || Accuracy.EqualAngles(radians, 2 * Math.PI)) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines if the two passed in angles are within accuracy of each other.
        /// </summary>
        /// <param name="a">the angle</param>
        /// <param name="b">the angle</param>
        public static bool EqualClampedAngles(double a, double b) {
            // Wraps a near b first so that 0 and 2pi compare equal.
            a = ClampAround(a, b);
            return Accuracy.EqualAngles(a, b);
        }

        /// <summary>
        /// Angle between two directions.
        /// </summary>
        /// <param name="dirA">vector representing a direction</param>
        /// <param name="dirB">vector representing another direction</param>
        public static double GetAngle(Direction dirA, Direction dirB) {
            double xx = Vector.Dot(dirA, dirB);
            // Atan2 of the cross-product length and the dot product is better conditioned near 0
            // and pi than Acos of the dot; the result is always in [0, pi].
            return Math.Atan2(Vector.Cross(dirA, dirB).Magnitude, xx);
        }

        /// <summary>
        /// Compute angle between two vectors dir1, dir2, where refDir is a reference direction
        /// computed using passed in reference direction
        /// </summary>
        /// <param name="dir1">angle from this direction</param>
        /// <param name="dir2">angle by this direction</param>
        /// <param name="refDir">direction that angle between dir1 and dir2 are computed with respect to.</param>
        /// <param name="angle">reference angle</param>
        /// <returns>false/true depending on if computed vectors are zero or not</returns>
        public static bool TryGetAngle(Direction dir1, Direction dir2, Direction refDir, out double angle) {
            angle = 0;
            // A zero direction leaves angle at 0 and returns false.
            if (dir1.IsZero || dir2.IsZero) return false; // No way to compute angle with reference point
            if (dir1.IsSameAs(dir2)) {
                angle = 0;
                return true;
            }
            if (dir1.IsOppositeTo(dir2)) {
                angle = Math.PI;
                return true;
            }
            angle = GetAngle(dir1, dir2);
            Direction Torque = Vector.Cross(dir1, dir2).Direction;
            if (Torque.IsZero) return false;
            // The side of refDir x dir1 decides orientation: when the rotation dir1 to dir2 points
            // against it, the angle becomes 2pi - angle, so results span [0, 2pi).
            Direction testDir = Vector.Cross(refDir, dir1).Direction;
            // refDir parallel to dir1 gives no orientation, so false is returned even though an
            // unsigned angle was already written to angle.
            if (testDir.IsZero) return false;
            if (Vector.Dot(Torque, testDir) < 0) {
                angle = 2 * Math.PI - angle;
            }
            return true;
        }

        /// <summary>
        /// Gets the angle between the plane's direction and the passed in point.
        /// </summary>
        /// <param name="plane">searching for an angle locked back to the directions of this plane</param>
        /// <param name="point">need this angle back from the origin of plane</param>
        /// <param name="angle">angle of the point back to the plane origin; 0, +/-90, or atan(pointDirY/pointDirX) degrees</param>
        /// <returns>false/true depending on if computed angle is zero or not</returns>
        public static bool GetAngle(IPlane plane, Point3D point, out double angle) {
            angle = 0;
            // Points off the plane fail with angle 0.
            if (!plane.ContainsPoint(point)) return false;

            double? result = null;
            Direction direction = new Direction(plane.Origin, point);
            double dirX = Vector.Dot(direction, plane.DirX);
            double dirY = Vector.Dot(direction, plane.DirY);
            // dirX is tested against zero with 1e-8 tolerance before dividing, so the quotient
            // dirY / dirX never sees a near-zero divisor.
            if (Accuracy.EqualLengths(dirX, 0)) {
                // zero angle circumstance
                if (dirY > 0) {
                    result = Math.PI / 2;
                }
                else {
                    result = -Math.PI / 2;
                }
            }
            else if (dirX > 0) {
                result = System.Math.Atan(dirY / dirX);
            }
            else if (dirX < 0) {
                // Adding pi moves left-half-plane results into (pi/2, 3pi/2); the full range is
                // [-pi/2, 3pi/2) rather than a standard interval.
                result = System.Math.PI + System.Math.Atan(dirY / dirX);
            }
            if (result != null) {
                angle = result.Value;
                return true;
            }
            angle = 0;
            return false;
        }
        
        /// <summary>
        /// Creates a matrix 'Rotation' of the angle between the two passed in directions, dirA and dirB, as rotating
        /// about dirA Cross dirB axis. If the cross is unsuccessful, and dirA cross dirB is zero, uses the parallel 
        /// axis passed in, or uses the arbitrary perpendicular to the first direction of the pair.
        /// </summary>
        /// <param name="dirA">1st direction vector</param>
        /// <param name="dirB">2nd direction vector</param>
        /// <param name="parallelAxis">nullable direction parallel to the axis</param>
        /// <returns>a Matrix that rotates about the axis formed by dirA cross dirB, of the angle that is formed 
        /// between directions dirA and dirB.</returns>
        public static Matrix CreateRotation(Direction dirA, Direction dirB,
                                                                             System.Nullable<Direction> parallelAxis = default(Direction?)) {
            Matrix result = Matrix.Identity;
            Direction yAxis = Vector.Cross(dirA, dirB).Direction;
            double angle = AngleHelper.GetAngle(dirA, dirB);
            // Equal directions give the identity matrix and never consult the fallback axes.
            if (!Accuracy.EqualDoubles(angle, 0)) {
                // don't rotate when there is no angle of separation between them
                if (yAxis.IsZero && parallelAxis.HasValue) {
                    yAxis = parallelAxis.Value;
                }
                if (yAxis.IsZero) {
                    yAxis = dirA.ArbitraryPerpendicular;
                }
                // if we have a valid y axis for a rotation make the result this matrix
                result = yAxis.IsZero ? Matrix.Identity : Matrix.CreateRotationAboutAxis(new Line(Point3D.Origin, yAxis), -angle);
            }
            return result;
        }

        /// <summary>
        /// Gets the angle whose cosine is the specified number.
        /// </summary>
        /// <param name="a">A number representing a cosine, where |a| less than or equal to 1.</param>
        /// <returns>
        /// An angle, θ, measured in radians, such that 0 <= θ <= π -and- cos(θ) = a. Throws an ArgumentException
        /// if a lies further than the angle accuracy outside [-1, 1].
        /// </returns>
        public static double Acos(double a) {
            if (a >= -1 && a <= 1) return System.Math.Acos(a);
            // Inputs up to 1e-6 outside [-1, 1] are treated as rounding error and clamped to the
            // end values, so 1.0000005 gives 0.
            double limit = 1 + Accuracy.AngleAccuracy;
            if (a < -1 && a > -limit) return System.Math.PI;
            if (a > 1 && a < limit) return 0;
            // Anything further out, or NaN, throws; NaN fails every comparison above.
            throw new ArgumentException(string.Format(Resources.ArcCosineException, a));
        }

        /// <summary>
        /// Tries to get the angle whose cosine is the specified number.
        /// </summary>
        /// <param name="a">A number representing a cosine</param>
        /// <param name="acos">the result of the arcCosine if Try is successful</param>

        public static bool TryAcos(double a, out double acos) {
            // Same clamp rule as Acos, but failure returns false with acos 0 instead of throwing.
            if (a >= -1 && a <= 1) {
                acos = System.Math.Acos(a);
                return true;
            }
            double limit = 1 + Accuracy.AngleAccuracy;
            if (a < -1 && a > -limit) {
                acos = System.Math.PI;
                return true;
            }
            if (a > 1 && a < limit) {
                acos = 0;
                return true;
            }
            acos = 0;
            return false;
        }

        /// <summary>
        /// Returns the angle whose sine is the specified number.
        /// </summary>
        /// <param name="a">A number representing a sine, where |a| less than or equal to 1.</param>
        /// <returns>
        /// An angle, θ, measured in radians, such that -π/2 <= θ <= π/2 -and- sin(θ) = a. Throws an ArgumentException
        /// if a lies further than the length accuracy outside [-1, 1].
        /// </returns>
        public static double Asin(double a) {
            if (a >= -1 && a <= 1) return System.Math.Asin(a);
            // Asin uses the tighter 1e-8 LengthAccuracy margin, whereas Acos uses AngleAccuracy.
            double limit = 1 + Accuracy.LengthAccuracy;
            if (a < -1 && a > -limit) return -System.Math.PI / 2;
            if (a > 1 && a < limit) return System.Math.PI / 2;
            throw new ArgumentException(string.Format(Resources.ArcSineException, a));
        }

        /// <summary>
        /// Returns the angle whose tangent is the specified number.
        /// </summary>
        /// <param name="a">A number representing a tangent.</param>
        /// <returns>
        /// An angle, θ, measured in radians, such that -π/2 <= θ <= π/2 -and- tan(θ) = a. 
        /// -or- NaN If a equals NaN, -π/2 rounded to double precision (-1.5707963267948966) if a equals NegativeInfinity, 
        /// -or- π/2 rounded to double precision (1.5707963267948966) if a equals PositiveInfinity.
        /// </returns>
        public static double Atan(double a) {
            return System.Math.Atan(a);
        }
    }
}
