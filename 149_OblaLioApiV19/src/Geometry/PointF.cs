using System;

namespace OblaLio.Api.V19.Geometry
{
    /// <summary>Structure that defines an XYZ coordinate in 3 dimensions with float.</summary>
    /// <remarks>Directly converts between OblaLio.Api.V19.Geometry.PointF and other point types and vice versa.</remarks>
    [Serializable]
    public struct PointF
    {
        /// <summary>
        /// Single-precision storage. Values converted from Point keep only about seven significant
        /// digits.
        /// </summary>
        readonly float x;
        readonly float y;
        readonly float z;

        /// <summary>The point at the origin.</summary>
        public static readonly PointF Origin;

        /// <summary>
        /// Private, so instances come only from Create, the conversion operators or the default
        /// Origin, which is (0, 0, 0).
        /// </summary>
        private PointF(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>Creates a new PointF from x, y and z parameters.</summary>
        public static PointF Create(float x, float y, float z)
        {
            return new PointF(x, y, z);
        }

        /// <summary>X value of this point.</summary>
        public float X
        {
            get { return this.x; }
        }

        /// <summary>Y value of this point.</summary>
        public float Y
        {
            get { return this.y; }
        }

        /// <summary>Z value of this point.</summary>
        public float Z
        {
            get { return z; }
        }

        ///<summary>Gets the X, Y, or Z value of a point based on its index. 0 = X, 1 = Y, 2 = Z.</summary>
        ///<param name="index">The +0, 1 or 2 that represents the X, Y or Z value.</param>
        ///<returns>The X, Y or Z value.</returns>
        public float this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0:
                        return this.x;

                    case 1:
                        return this.y;

                    case 2:
                        return this.z;

                    default:
                        // Only 0, 1 and 2 are valid indexes. Any other index throws.
                        throw new IndexOutOfRangeException();
                }
            }
        }

        ///<summary>Implicit conversion from PointF to Point.</summary>
        public static implicit operator Point(PointF point)
        {
            // Implicit because float to double is exact, so PointF to Point and back to PointF
            // returns the same values.
            return Point.Create(point.x, point.y, point.z);
        }

        ///<summary>Explicit conversion from Point to PointF.</summary>
        public static explicit operator PointF(Point point)
        {
            // Explicit because double to float rounds: 0.1 becomes 0.100000001490116, and values
            // beyond the float range become infinity.
            return new PointF((float)(point.X), (float)(point.Y), (float)(point.Z));
        }
    }
}
