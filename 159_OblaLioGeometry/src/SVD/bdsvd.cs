/*
 * Computes a thin singular value decomposition through the native GeometryAlgorithms library.
 * rmatrixsvd flattens the managed matrix and calls computeSVD. On success it copies U, the
 * singular values and V transposed back into the caller's arrays.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace SVD
{
    public class bdsvd
    {
        [DllImport("GeometryAlgorithms", CallingConvention = CallingConvention.Cdecl, EntryPoint = "computeSVD")]
        public static extern bool computeSVD(int nRow, int nCol, [MarshalAs(UnmanagedType.LPArray)] double[] A, [MarshalAs(UnmanagedType.LPArray)] double[] U, [MarshalAs(UnmanagedType.LPArray)] double[] S, [MarshalAs(UnmanagedType.LPArray)] double[] VT, bool fullUV);

        public static bool rmatrixsvd(double[,] A, int nRow, int nCol, ref double[] w, ref double[,] u, ref double[,] vt)
        {
            // With k = min(nRow, nCol) the buffers hold the reduced factors; for a 3 by 2 input k
            // is 2, so u1 has 6 entries, vt1 has 4 and w1 has 2.
            int minOfTwo = Math.Min(nRow, nCol);

            double[] u1 = new double[nRow * minOfTwo];
            double[] vt1 = new double[nCol * minOfTwo];
            double[] w1 = new double[minOfTwo];
            double[] A1D = new double[nRow * nCol];

            for (int i = 0; i < nRow; ++i)
            {
                for (int j = 0; j < nCol; ++j)
                {
                    // Row-major layout: entry (i, j) sits at j + nCol * i, the same layout the
                    // results are read back with.
                    A1D[j + nCol * i] = A[i, j];
                }
            }

            var result = computeSVD(nRow, nCol, A1D, u1, w1, vt1, false);

            if (result)
            {       
                // A null u or vt skips that copy, but w is written whenever the call succeeds, so
                // w needs at least k entries; a non-null u must be at least nRow by k and vt at
                // least k by nCol.
                if (u != null)
                {
                    for (int i = 0; i < nRow; ++i)
                    {
                        for (int j = 0; j < minOfTwo; ++j)
                        {
                            u[i,j] = u1[j + minOfTwo * i];
                        }
                    }
                }

                if (vt != null)
                {
                    for (int i = 0; i < nCol; ++i)
                    {
                        for (int j = 0; j < minOfTwo; ++j)
                        {
                            // vt1 is row-major, minOfTwo by nCol, so entry (j, i) comes from
                            // i + nCol * j.
                            vt[j,i] = vt1[i + nCol * j];
                        }
                    }
                }

                for (int i = 0; i < minOfTwo; ++i)
                {
                    w[i] = w1[i];
                }
            }

            return result;
        }
    }
}
