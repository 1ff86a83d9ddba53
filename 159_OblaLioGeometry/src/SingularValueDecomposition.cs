using System;
using System.Runtime.InteropServices;

namespace OblaLio.Geometry
{
/// <summary>
/// Static wrapper around a native SVD routine; the private constructor keeps it from being
/// instantiated.
/// </summary>
public class SingularValueDecomposition
{
    [DllImport("GeometryAlgorithms", CallingConvention = CallingConvention.Cdecl)]
    public static extern bool computeSVD(int nRow, int nCol,
        [MarshalAs(UnmanagedType.LPArray)] double[] A,
        [MarshalAs(UnmanagedType.LPArray)] double[] U,
        [MarshalAs(UnmanagedType.LPArray)] double[] S,
        [MarshalAs(UnmanagedType.LPArray)] double[] VT,
        [MarshalAs(UnmanagedType.Bool)] bool fullUV);

    private SingularValueDecomposition()
    {}

    /// <summary>
    /// Returns true only when the native routine reports success; on failure a, w and v are left
    /// unchanged.
    /// </summary>
    public static bool Compute(int m,           //Input   - Number of rows in the matrix
                               int n,           //Input   - Number of columns in the matrix
                               double[,] a,     // In/Out - Contains the matrix MUST BE MODIFIABLE
                               double[] w,      //Output - Diagonal entries of Sigma matix with dim of Min(MXN)
                               double[,] v)     //Output - Square matrix dim of Columns

    {
        if (ComputeInternal(m, n, a, w, v) == 0 )
            return true;
        else
            return false;
    }

    private static int ComputeInternal(int nRow, int nCol,
                                       double[,] A,    // MxN matrix to be decomposed       //In/Out
                                       double[] w,      // 1xN matrix, Diagnolas of the matrix W - New value  //Output
                                       double[,] v)    // NxN matrix V  - New value                    //Output
    {
        //With a decomposition of A = U W transpose(V)
        System.Int32 kro = Math.Min(nRow, nCol);   //Number of singular values
        // U is nRow x nRow and VT is nCol x nCol because the native call is asked for full U and
        // V.
        double[] U = new double[nRow * nRow];
        double[] VT = new double[nCol * nCol];
        double[] S = new double[kro];
        // The input is copied into a flat row-major buffer, so the native call never writes into
        // a.
        double[] Atem = new double[nRow * nCol];    //Decomposition must take place on Atem not A

        for (int i = 0; i < nRow; i++)
        {
            for (int j = 0; j < nCol; j++)
            {
                // Row-major packing: element (i, j) of a 2x3 matrix lands at j + 3 * i, so (1, 2)
                // goes to index 5.
                Atem[j + (nCol * i)] = A[i, j];
            }
        }

        bool success = computeSVD(nRow, nCol, Atem, U, S, VT, true);

        if (success)
        {
            //Set A to the left singular vectors
            for (System.Int32 irow = 0; irow < nRow; irow++)
            {
                // Only the first min(nRow, nCol) columns of U are copied back, so the columns of a
                // beyond that keep their input values.
                for (System.Int32 icol = 0; icol < kro; icol++)
                    A[irow, icol] = U[icol + (nRow * irow)];
            }
            //Set V to the right singular vectors
            if (v != null)
            {
                for (System.Int32 irow = 0; irow < nCol; irow++)
                {
                    // VT is row-major, and writing v[icol, irow] from VT[irow, icol] transposes
                    // it, so v holds V itself.
                    for (System.Int32 icol = 0; icol < nCol; icol++)
                        v[icol, irow] = VT[icol + (irow * nCol)];
                }
            }

            //New proper size W matrix
            for (System.Int32 i = 0; i < kro; i++)
                w[i] = (double)S[i];
        }

        // 0 means success and 1 means failure; Compute relies on this mapping.
        return success ? 0 : 1;
    }

}
}
