using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// Small linear systems in two unknowns, as pattern grids use them: a translation written as
    /// whole multiples of two step vectors, or split into parts along two directions.
    /// </summary>
    public static class LinearAlgebra2D
    {
        /// <summary>
        /// Changes stepX and stepY as little as possible so that rowDelta * stepX + columnDelta * stepY
        /// equals translation. An index delta of zero leaves its step unchanged.
        /// </summary>
        /// <returns>false (steps unchanged) when both deltas are zero</returns>
        public static bool Solve(int rowDelta, int columnDelta, Vector translation, ref Vector stepX, ref Vector stepY)
        {
            double norm = (double)rowDelta * rowDelta + (double)columnDelta * columnDelta;
            if (norm == 0)
                return false;
            Vector residual = translation - (rowDelta * stepX + columnDelta * stepY);
            stepX = stepX + residual * (rowDelta / norm);
            stepY = stepY + residual * (columnDelta / norm);
            return true;
        }

        /// <summary>
        /// Solves index1_1 * stepX + index1_2 * stepY = translation1 and
        /// index2_1 * stepX + index2_2 * stepY = translation2 for the two steps.
        /// </summary>
        /// <returns>false when the index pairs are parallel, so the steps are not determined</returns>
        public static bool Solve(Vector translation1, Vector translation2, int index1_1, int index1_2, int index2_1, int index2_2, out Vector stepX, out Vector stepY)
        {
            long det = (long)index1_1 * index2_2 - (long)index1_2 * index2_1;
            if (det == 0)
            {
                stepX = Vector.Zero;
                stepY = Vector.Zero;
                return false;
            }
            stepX = (index2_2 * translation1 - index1_2 * translation2) / det;
            stepY = (index1_1 * translation2 - index2_1 * translation1) / det;
            return true;
        }

        /// <summary>
        /// Splits vector into q1 * first + q2 * second (least squares where vector is out of their
        /// plane).
        /// </summary>
        /// <returns>false (q1 and q2 zero) when first and second are parallel or zero</returns>
        public static bool Solve(Vector first, Vector second, Vector vector, out double q1, out double q2)
        {
            double a11 = Vector.Dot(first, first);
            double a12 = Vector.Dot(first, second);
            double a22 = Vector.Dot(second, second);
            double det = a11 * a22 - a12 * a12;
            if (det <= Accuracy.DoubleAccuracy * a11 * a22)
            {
                q1 = 0;
                q2 = 0;
                return false;
            }
            double b1 = Vector.Dot(first, vector);
            double b2 = Vector.Dot(second, vector);
            q1 = (a22 * b1 - a12 * b2) / det;
            q2 = (a11 * b2 - a12 * b1) / det;
            return true;
        }
    }
}
