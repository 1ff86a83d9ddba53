/*
 * Represents a 2D direction as a unit vector, normalized when built from components or taken from
 * an angle in radians. Two directions compare by the dot product of one's perpendicular with the
 * other, which is zero for parallel and for opposite directions alike.
 */
using System;

namespace OblaLio.Hatching
{
    public struct Direction
    {
        readonly double x;
        readonly double y;

        public static readonly Direction Undefined;
        public static readonly Direction DirX;
        public static readonly Direction DirY;
        static Direction()
        {
            DirX = new Direction(1.0, 0.0);
            DirY = new Direction(0.0, 1.0);
            // Undefined is the zero vector, the same value the component constructor gives for
            // zero-length input.
            Undefined = default(Direction);
        }

        public Direction(double x, double y)
        {
            double length = Math.Sqrt(x * x + y * y);
            // Zero-length input becomes the zero vector instead of dividing by zero.
            if (Length.IsZero(length))
                this.x = this.y = 0.0;
            else
            {
                // For example, (3, 4) has length 5 and is stored as (0.6, 0.8).
                this.x = x / length;
                this.y = y / length;
            }
        }

        public Direction(double angle)
        {
            // Cosine and sine already give unit length, so no normalization is needed.
            x = Math.Cos(angle);
            y = Math.Sin(angle);
        }

        public double X => x;

        public double Y => y;

        /// <summary>
        /// Returns true if the direction is undefined.
        /// </summary>
        public bool IsDefined => x == 0.0 && y == 0.0;

        /// <summary>
        /// A squared length below 1e-16 means a length below 1e-8.
        /// </summary>
        public bool IsZero => x * x + y * y < 1e-16;
        
        public static bool operator ==(Direction a, Direction b) { return a.Equals(b); }

        public static bool operator !=(Direction a, Direction b) { return !a.Equals(b); }

        public static double Dot(Direction a, Direction b)
        {
            return a.X * b.X + a.Y * b.Y;
        }

        public bool Equals(Direction other)
        {
            // A zero vector never equals anything, itself included, so Undefined == Undefined is
            // false.
            if (IsDefined || other.IsDefined)
                return false;
            // For example, (1, 0) against (-1, 0) gives perpendicular (0, 1) and a dot product of
            // 0.
            return Angle.IsZero(Dot(new Direction(-y, x), other));
        }

        public override bool Equals(object obj) { return obj is Direction && Equals((Direction)obj); }

        public override int GetHashCode() { throw new NotSupportedException("Directions cannot be used in a dictionary."); }
    } 
}
