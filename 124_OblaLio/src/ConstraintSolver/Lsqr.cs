/*
 * Wraps a native LSQR routine, loaded from the Lgpl library with the C calling convention, that
 * solves a sparse damped linear least-squares problem. The struct's fields carry the routine's
 * stop code and norm statistics back to the caller. The allocating LeastSquares overload creates
 * the work arrays and copies the right-hand side, then calls the checking overload. That overload
 * validates array lengths, fixes the tolerances and iteration limit, calls lsqr and accepts stop
 * codes 0 to 4.
 */
using System;

namespace OblaLio.ConstraintSolver
{
    public struct Lsqr
    {
        /// <summary>
        /// Stop code from the last call; LeastSquares treats 0 to 4 as success.
        /// </summary>
        public int istop_out;
        public int itn_out;
        public double anorm_out;
        public double acond_out;
        public double rnorm_out;
        public double arnorm_out;
        public double xnorm_out;

        /// <summary>
        /// Callers pass the per-row entry counts (numRowElements) in the rowIndices slot, with
        /// column indices and values in row order; u is the right-hand side and x receives the
        /// solution.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Lgpl", EntryPoint = "lsqr", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public extern static void lsqr(int m, int n, int nentries,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] int[] rowIndices,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] int[] columnIndices,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] double[] values,
            double damp,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] double[] u,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] double[] v,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] double[] w,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] double[] x,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] double[] se,
            double atol,
            double btol,
            double conlim,
            int itnlim,
            ref int istop_out,
            ref int itn_out,
            ref double anorm_out,
            ref double acond_out,
            ref double rnorm_out,
            ref double arnorm_out,
            ref double xnorm_out);

        public static double[] LeastSquares(int m, int n, int[] numRowElements, int[] columnIndices, double[] values, double[] u, double damp, out Lsqr lsqr)
        {
            double[] v = new double[n];
            double[] w = new double[n];
            double[] x = new double[n];
            double[] se = new double[n];
            double[] u2 = new double[m];
            // lsqr gets a copy of the right-hand side, so anything it writes to u stays out of the
            // caller's array; a u longer than m makes Array.Copy throw.
            Array.Copy(u, u2, u.Length);
            if (!LeastSquares(m, n, numRowElements, columnIndices, values, u2, v, w, x, se, damp, out lsqr))
            {
                return null;
            }
            // Returns the correction x, or null when the length checks fail or the stop code is
            // outside 0 to 4.
            return x;
        }

        public static bool LeastSquares(int m, int n, int[] numRowElements, int[] columnIndices, double[] values, double[] u, double[] v, double[] w, double[] x, double[] se, double damp, out Lsqr outLsqr)
        {
            int nentries = columnIndices.Length;
            // Every array must match m, n and the entry count before the native call, because
            // marshalled arrays reach it as bare pointers without their lengths.
            bool ok = values.Length == nentries
                 && numRowElements.Length == m
                 && u.Length == m
                 && v.Length == n
                 && w.Length == n
                 && x.Length == n
                 && se.Length == n;
            outLsqr = new Lsqr();
            if (!ok)
            {
                return false;
            }
            // Both tolerances are zero, the condition limit is 1e6 and the iteration limit is 8n,
            // for example 40 iterations for 5 parameters.
            double atol = 0.0;
            double btol = 0.0;
            double conlim = 1E+06;
            int itnlim = 8 * n;
            int istop = 0;
            int itn = 0;
            double anorm = 0.0;
            double acond = 0.0;
            double rnorm = 0.0;
            double arnorm = 0.0;
            double xnorm = 0.0;
            lsqr(m, n, nentries, numRowElements, columnIndices, values, damp, u, v, w, x, se, atol, btol, conlim, itnlim,
                 ref istop, ref itn, ref anorm, ref acond, ref rnorm, ref arnorm, ref xnorm);
            // Copies the statistics out whether or not the stop code is accepted.
            outLsqr.istop_out = istop;
            outLsqr.itn_out = itn;
            outLsqr.anorm_out = anorm;
            outLsqr.acond_out = acond;
            outLsqr.rnorm_out = rnorm;
            outLsqr.arnorm_out = arnorm;
            outLsqr.xnorm_out = xnorm;
            if (istop >= 0 && istop <= 4)
            {
                return true;
            }
            return false;
        }
    }
}
