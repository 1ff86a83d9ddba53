using OblaLio.Modeler;
using OblaLio.Drawing;
using OblaLio.Inference;
using OblaLio.Geometry;

namespace OblaLio.Inference
{
    /// <summary>
    /// The fixed basis vectors turn each direction into three scalars that can be compared with a
    /// tolerance.
    /// </summary>
    class FaceMath
    {
        #region Support Methods

        // These methods help react to 'noise' in building these relationships.
        // We need to project into the same direction. We do this by computing 
        // positive components of the direction in terms of a basis. Note that the basis can't be orthagonal
        // but it can't be too degenerate, either.

        //Because we want to compare against actual data, 
        // these functions do NOT react to or create modified copies of incoming references

        private static Vector basis1 = new Vector(2.0, 3.0, 1.0);
        /// <summary>
        /// basis1 and basis2 are not parallel, so the 2x2 determinant in ComputeAxisPosition stays
        /// non-zero whenever DirX and DirY span a plane that these vectors are not degenerate in.
        /// </summary>
        private static Vector basis2 = new Vector(3.0, -2.0, 1.0);
        private static Vector basis3 = new Vector(1.0, 1.0, -3.0);

        /// <summary>
        /// This is a lexicographic order on the sense-corrected basis components, with each
        /// component compared with a tolerance. It returns 0 for parallel or antiparallel
        /// directions. Example: (0,0,1) and (0,0,-1) both give components (1,1,-3)·sign, which is
        /// the same after correction.
        /// </summary>
        public static int CompareDirections(Direction d1, Direction d2)
        {
            // compute each components in terms of the basis
            // and correct the components in relation to the sense of the vector
            double[] components1 = GetPositiveBasis(d1);
            double[] components2 = GetPositiveBasis(d2);

            if (Accuracy.EqualLengths(components1[0], components2[0]) &&
                Accuracy.EqualLengths(components1[1], components2[1]) &&
                Accuracy.EqualLengths(components1[2], components2[2]))
                return 0;

            if (Accuracy.EqualLengths(components1[0], components2[0]) &&
                    Accuracy.EqualLengths(components1[1], components2[1]))
                return components1[2] - components2[2] > 0.0 ? 1 : -1;

            if (Accuracy.EqualLengths(components1[0], components2[0]))
                return components1[1] - components2[1] > 0.0 ? 1 : -1;

            return components1[0] - components2[0] > 0.0 ? 1 : -1;
        }

        /// <summary>
        /// Two coaxial frames yield the same (u, v) pair, so equal values mean a shared axis line.
        /// Callers check the directions first.
        /// </summary>
        public static int CompareAxisPositions(IFrame frame1, IFrame frame2)
        {
            double u, v;
            ComputeAxisPosition(frame1, out u, out v);
            double u_, v_;
            ComputeAxisPosition(frame2, out u_, out v_);

            if (Accuracy.EqualLengths(u, u_) && Accuracy.EqualLengths(v, v_))
                return 0;

            if (Accuracy.EqualLengths(u, u_))
                return v - v_ > 0.0 ? 1 : -1;

            return u - u_ > 0.0 ? 1 : -1;
        }

        /// <summary>
        /// Solves a 2x2 system by Cramer's rule, using the origin's projections on DirX and DirY. A
        /// determinant near zero produces huge or infinite values.
        /// </summary>
        public static void ComputeAxisPosition(IFrame frame, out double uu, out double vv)
        {
            // the position of an arbitray axis in a 2d space defined by the 'basis1' and 'basis2'
            double basisUU_a = Vector.Dot(frame.DirX, basis1);
            double basisUU_b = Vector.Dot(frame.DirX, basis2);
            double basisVV_a = Vector.Dot(frame.DirY, basis1);
            double basisVV_b = Vector.Dot(frame.DirY, basis2);
            double c = frame.Origin.GetProjection(frame.DirX);
            double d = frame.Origin.GetProjection(frame.DirY);

            double det = basisUU_a * basisVV_b - basisUU_b * basisVV_a;
            uu = (c * basisVV_b - d * basisUU_b) / det;
            vv = (basisUU_a * d - basisVV_a * c) / det;
        }

        public static double[] GetBasis(Direction dir)
        {
            return new double[] { Vector.Dot(dir, basis1), Vector.Dot(dir, basis2), Vector.Dot(dir, basis3) };
        }

        public static double[] GetPositiveBasis(Direction dir)
        {
            double[] basis = new double[3];

            // the sense of the direction will determine the possitive or negative components
            double sense = GetDirectionSense(dir);
            basis[0] = sense * Vector.Dot((Direction)dir, basis1);
            basis[1] = sense * Vector.Dot((Direction)dir, basis2);
            basis[2] = sense * Vector.Dot((Direction)dir, basis3);
            return basis;
        }

        /// <summary>
        /// Gives +1 when the component sum is positive and -1 when it is negative; a zero sum uses
        /// the sign of X, then of Y. For example, (1,-1,0) gets +1 and (-1,1,0) gets -1.
        /// </summary>
        public static double GetDirectionSense(Direction dir)
        {
            double sum = dir.X + dir.Y + dir.Z;
            if (sum != 0.0)
                return sum > 0.0 ? 1.0 : -1.0;
            if (dir.X != 0.0)
                return dir.X > 0.0 ? 1.0 : -1.0;
            return dir.Y > 0.0 ? 1.0 : -1.0;
        }
        #endregion
    }
}
