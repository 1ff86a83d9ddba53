using System;

namespace OblaLio.Geometry
{
	/// <summary> Given n x n matrix a, this routine replaces it with the LU 
	/// decomposition of a rowwise permutation of itself.  On output,
	/// indx is a vector of length n that records the row permutation effected 
	/// by the partial pivoting; d is output as +/- 1 depending on whether the row
	/// interchanges was even or odd.  This routine is used (with lubkb) to solve 
	/// several linear equations or to invert a matrix. </summary>
	public class Ludcmp
	{
		private static double d;
		private static double TINY=1.0e-20;
		
		public static bool Execute(double [,] a, out int [] indx)
		{
			// Crout decomposition in place: unit-diagonal L below the diagonal, U on and above it.
			// Returns false only when a row is entirely zero; other singular matrices get a tiny
			// pivot instead.
			int n = Convert.ToInt32(Math.Sqrt(a.Length));

			int i, imax = 0, k, j;
			double big, dum, sum, temp;

			indx = new int [n];
			
			double[] vv = new double [n];

			d = 1;

			for (i =0; i < n; i++)
			{
				big = 0;
				for (j = 0; j < n; j++)
					if ((temp = Math.Abs(a[i,j])) > big) big = temp;

				if (big == 0) 
				{
					return false;
				}
				// Per-row scale for implicit pivoting, so rows are compared by element size
				// relative to their largest entry.
				vv[i] = 1.0 / big;
			}

			for (j = 0; j < n; j++)
			{
				for (i = 0; i < j; i++)
				{
					sum = a[i,j];
					for (k = 0; k < i; k++)
						sum -= a[i,k]*a[k,j];
					a[i,j] = sum;
				}

				big = 0;
				for (i = j; i < n; i++)
				{
					sum = a[i,j];
					for (k = 0; k < j; k++)
						sum -= a[i,k]*a[k,j];
					a[i,j] = sum;
					if ((dum = vv[i] * Math.Abs(sum)) >= big)
					{
						big = dum;
						imax = i;
					}
				}
				if (j != imax)
				{
					for (k = 0; k < n; k++)
					{
						dum = a[imax,k];
						a[imax,k] = a[j,k];
						a[j,k] = dum;
					}
					d = -d;
					vv[imax]  = vv[j];
				}
				// indx[j] is the row swapped into position j, in the order Lubksb replays.
				indx[j] = imax;
				// A zero pivot becomes 1e-20 so the division below stays finite.
				if (a[j,j] == 0) a[j,j] = TINY;
				if (j != n)
				{
					dum = 1.0/a[j,j];
					for(i = j+1; i < n; i++) a[i,j] *= dum;
				}
			}

			return true;
		}
	}
}
