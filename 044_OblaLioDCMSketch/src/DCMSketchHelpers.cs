/*
 * Converts a flat 16-value matrix array into a geometry Matrix by transposing it. It then splits
 * the result into a translation, three axis vectors and a scale.
 */
using OblaLio.Geometry;
using System;
using System.Linq;

namespace OblaLio.DCMSketch
{
    public static partial class DCMSketchHelper
    {
        /// <summary>
        /// Construct a oblalio matrix from a DCMMatrix (RaltarioMatrix), transpose array
        /// </summary>
        /// <returns></returns>
        public static OblaLio.Geometry.Matrix dcm2scMatrix(double[] arr_)
        {
            const int maxDim = 4;

            int numRow = 4;
            int numCol = 4;
            double[] mat = new double[numRow * numCol];

            for (int i = 0; i < numRow && i < maxDim; i++)
                for (int j = 0; j < numCol && j < maxDim; j++)
                {
                    // Element (i, j) is read from arr_[j * 4 + i], so mat[3] takes arr_[12]; arr_
                    // must hold at least 16 values.
                    mat[numRow * i + j] = arr_[j * numRow + i];
                }
            Vector T = new Vector(new double[] { mat[3], mat[7], mat[11] });

            Vector xVec = new Vector(mat[0], mat[4], mat[8]);
            Vector yVec = new Vector(mat[1], mat[5], mat[9]);
            Vector zVec = new Vector(mat[2], mat[6], mat[10]);

            // The y axis read from the array is discarded and replaced by z × x.
            yVec = Vector.Cross(zVec, xVec);
            // The scale is the length of the x column only; an x column of (2, 0, 0) gives 2.
            double scale = Math.Sqrt(mat[0] * mat[0] + mat[4] * mat[4] + mat[8] * mat[8]);

            return OblaLio.Geometry.Matrix.Create(T, xVec, yVec, zVec, scale);

        }

    }
}
