/*
 * Two-component mutable vector stored in a two-element array, with in-place affine transforms,
 * component-wise arithmetic and exact value equality.
 */
using System;

namespace OblaLio.DCMSketch
{
    public class vec_2d
    {
        /// <summary>
        /// Holds two entries after every constructor; x and y read and write slots 0 and 1.
        /// </summary>
        public double[] vector;
        public double x
        {
            get { return vector[0]; }
            set { vector[0] = value; }
        }
        public double y
        {
            get { return vector[1]; }
            set { vector[1] = value; }
        }

        /// <summary>
        /// Assigning v goes through the implicit conversion, which builds a new array, so the copy
        /// shares no storage with v.
        /// </summary>
        public vec_2d(vec_2d v)
        {
            vector = new double[2];
            vector = v;
        }

        public vec_2d(double xx, double yy)
        {
            vector = new double[2];
            this.x = xx;
            this.y = yy;
        }

        public vec_2d(double[] pos)
        {
            vector = new double[2];
            x = pos[0];
            y = pos[1];
        }

        /// <summary>
        /// Treats mat[0..2] and mat[3..5] as the rows of a 2x3 affine matrix; e.g. entries
        /// 1,0,5,0,1,-2 move (1,1) to (6,-1). A null matrix leaves the vector unchanged and returns
        /// false.
        /// </summary>
        public bool transform_pos(xform mat)
        {
            if (mat == null)
                return false;

            double new_x = mat[0] * x + mat[1] * y + mat[2];
            double new_y = mat[3] * x + mat[4] * y + mat[5];
            x = new_x;
            y = new_y;
            return true;
        }

        /// <summary>
        /// Like transform_pos but skips the translation entries mat[2] and mat[5], so the example
        /// matrix leaves (1,1) at (1,1).
        /// </summary>
        public bool transform_dir(xform mat)
        {
            if (mat == null)
                return false;

            double new_x = mat[0] * x + mat[1] * y;
            double new_y = mat[3] * x + mat[4] * y;
            x = new_x;
            y = new_y;
            return true;
        }

        public static vec_2d operator +(vec_2d temp1, vec_2d temp2)
        {
            return new vec_2d(temp1.x + temp2.x, temp1.y + temp2.y);
        }

        public static vec_2d operator -(vec_2d temp1, vec_2d temp2)
        {
            return new vec_2d(temp1.x - temp2.x, temp1.y - temp2.y);
        }

        /// <summary>
        /// Components are compared exactly, with no tolerance.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            vec_2d p = obj as vec_2d;
            if ((object)p == null)
            {
                return false;
            }
            return (x == p.x) && (y == p.y);
        }

        public bool Equals(vec_2d p)
        {
            if (System.Object.ReferenceEquals(p, null))
            {
                return false;
            }

            // Return true if the fields match:
            return (x == p.x) && (y == p.y);
        }

        /// <summary>
        /// Scales each component by 1000 and truncates before combining, so equal vectors hash
        /// alike while values closer than 0.001 can collide.
        /// </summary>
        public override int GetHashCode() => (int)(x * 1000) ^ (int)(y * 1000);

        /// <summary>
        /// Two nulls compare equal; exactly one null compares unequal.
        /// </summary>
        public static bool operator ==(vec_2d vec1, vec_2d vec2)
        {
            if (ReferenceEquals(vec1, vec2))
            {
                return true;
            }

            if (((object)vec1 == null) || ((object)vec2 == null))
            {
                return false;
            }

            return vec1.x == vec2.x && vec1.y == vec2.y;
        }

        public static bool operator !=(vec_2d vec1, vec_2d vec2) => !(vec1 == vec2);

        public double Length() => Math.Sqrt(x * x + y * y);

        /// <summary>
        /// Each conversion returns a fresh array.
        /// </summary>
        public static implicit operator double[](vec_2d vec) => new double[] { vec.x, vec.y };
    }
}
