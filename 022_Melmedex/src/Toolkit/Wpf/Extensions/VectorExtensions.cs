namespace Melmedex.Toolkit.Wpf.Extensions
{
    using System;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Media3D;
    using Melmedex.Toolkit.Common.Extensions;

    /// <summary>
    /// <see cref="Vector"/> extensions.
    /// </summary>
    public static class VectorExtensions
    {
        /// <summary>
        /// Rotate vector counter-clockwise.
        /// </summary>
        /// <param name="vector"><see cref="Vector"/> to rotate.</param>        
        /// <param name="radians">The amount to rotate the vector in radians.</param>
        /// <returns>The vector after its been rotated.</returns>
        public static Vector Rotate(this Vector vector, double radians)
        {
            double cos = Math.Cos(radians);
            double sin = Math.Sin(radians);
            // This is the standard rotation matrix, counter-clockwise with y up. WPF's y axis
            // points down, so (1,0) rotated by pi/2 gives about (0,1), which points down on
            // screen.
            return new Vector(cos * vector.X - sin * vector.Y, sin * vector.X + cos * vector.Y);
        }

        /// <summary>
        /// Rotate vector given sweep direction.
        /// </summary>
        /// <param name="vector"><see cref="Vector"/> to rotate.</param>
        /// <param name="radians">The amount to rotate the vector in radians.</param>
        /// <param name="direction">Rotation sweep direction.</param>
        /// <returns>A rotated vector.</returns>
        public static Vector Rotate(this Vector vector, double radians, SweepDirection direction)
        {
            // Clockwise negates the angle, so the two directions are mirror images of each other.
            return (direction == SweepDirection.Clockwise) ? Rotate(vector, -radians) : Rotate(vector, radians);
        }

        /// <summary>
        /// Convert vector to angle in degrees.
        /// </summary>
        /// <param name="vector"><see cref="Vector"/> to convert.</param>
        /// <returns>The angle of a <paramref name="vector"/> in degrees.</returns>
        public static double ToAngleDegrees(this Vector vector)
        {
            // Atan2 gives (-180, 180] degrees before normalization.
            return vector.ToAngleRadians().RadiansToDegrees().NormalizeDegrees();
        }

        /// <summary>
        /// Convert an angle in degrees to the unit vector at that angle, measured from the +X axis toward +Y
        /// (the inverse of <see cref="ToAngleDegrees"/>).
        /// </summary>
        /// <param name="degrees">The angle in degrees.</param>
        /// <returns>The unit <see cref="Vector"/> at <paramref name="degrees"/>.</returns>
        public static Vector DegreesToVector(this double degrees)
        {
            double radians = degrees.DegreesToRadians();
            return new Vector(Math.Cos(radians), Math.Sin(radians));
        }

        /// <summary>
        /// Convert vector to angle in radians.
        /// </summary>
        /// <param name="vector"><see cref="Vector"/> to convert.</param>
        /// <returns>The angle of a <paramref name="vector"/> in radians.</returns>
        public static double ToAngleRadians(this Vector vector)
        {
            // The angle is measured from the +X axis toward +Y. A zero vector gives 0.
            return Math.Atan2(vector.Y, vector.X);
        }

        /// <summary>
        /// Determines whether two vectors are coincident (i.e., parallel and facing the same direction).
        /// </summary>
        /// <param name="v1">Vector to be checked.</param>
        /// <param name="v2">Vector to be checked.</param>
        /// <returns>A bool indicating whether the two vectors are coincident.</returns>
        public static bool IsCoincidentTo(this Vector3D v1, Vector3D v2)
        {
            // Vector3D is a struct, so normalizing changes only these local copies. The tolerance
            // applies to unit-vector components, so (2,0,0) and (5,0,0) are coincident.
            v1.Normalize();
            v2.Normalize();

            return v1.IsCoincidentTo(v2, 1e-13);
        }

        /// <summary>
        /// Determines whether two vectors are coincident (i.e., parallel and facing the same direction).
        /// </summary>
        /// <param name="v1">Vector to be checked.</param>
        /// <param name="v2">Vector to be checked.</param>
        /// <param name="epsilon">Tolerance.</param>
        /// <returns>A bool indicating whether the two vectors are coincident.</returns>
        public static bool IsCoincidentTo(this Vector3D v1, Vector3D v2, double epsilon)
        {
            v1.Normalize();
            v2.Normalize();

            // Components are compared one by one, so opposite vectors such as (1,0,0) and (-1,0,0)
            // are not coincident.
            return v1.X.IsEqualTo(v2.X, epsilon) && v1.Y.IsEqualTo(v2.Y, epsilon) && v1.Z.IsEqualTo(v2.Z, epsilon);
        }

        /// <summary>
        /// Rotate a vector about an axis.
        /// </summary>
        /// <param name="vector"><see cref="Vector3D"/> to rotate.</param>
        /// <param name="axis"><see cref="Vector3D"/> axis to rotate with.</param>
        /// <param name="angle">Angle to rotate by.</param>
        /// <returns>A <see cref="Vector3D"/> rotated about axis with angle.</returns>
        public static Vector3D Rotate(this Vector3D vector, Vector3D axis, double angle)
        {
            // WPF's Quaternion takes the angle in degrees. Rotating (1,0,0) about (0,0,1) by 90
            // gives (0,1,0).
            var quaternion = new Quaternion(axis, angle);

            return vector.Rotate(quaternion);
        }

        /// <summary>
        /// Rotate the vector using the quaternion.
        /// </summary>
        /// <param name="vector"><see cref="Vector3D"/> to rotate.</param>
        /// <param name="quaternion"><see cref="Quaternion"/> to rotate with.</param>
        /// <returns>Rotated <see cref="Vector3D"/>.</returns>
        public static Vector3D Rotate(this Vector3D vector, Quaternion quaternion)
        {
            var matrix = Matrix3D.Identity;
            matrix.Rotate(quaternion);

            // Transforming a Vector3D ignores any translation in the matrix.
            return matrix.Transform(vector);
        }
    }
}
