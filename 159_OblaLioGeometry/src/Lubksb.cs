using System;

namespace OblaLio.Geometry
{
	/// <summary> Solves the set of n linear equations A . X = B.  
	/// Here a is the input matrix of size n x n, and indx is the 
	/// permutation vector returned by ludcmp.  b is the input right 
	/// hand side vector of length n.  This routine takes into account
	/// the possibility that b will begin with many zero elements, so 
	/// it is efficient for use in matrix inversion. </summary>
	public class Lubksb
	{
		public static void Solve(double [ , ] a, int [] indx, double [] b)
		{
			// a must hold the LU factors and indx the pivots from Ludcmp.Execute. b is overwritten
			// with the solution.
			int n = Convert.ToInt32(Math.Sqrt(a.Length));

			int ii = -1, l;
			int i, j;
			double  sum;

			// Forward substitution undoes the row permutation as it goes. ii marks the first
			// nonzero entry, so leading zeros are skipped.
			for (i=0; i < n; i++)
			{
				l = indx[i];
				sum = b[l];
				b[l] = b[i];

				if (ii != -1)
					for (j = ii; j <= i-1; j++)
						sum -= a[i,j]*b[j];
				else if (sum != 0)
					ii = i;
				b[i] = sum;
			}

			// Back substitution with U. Its diagonal is never zero, because Ludcmp replaces zero
			// pivots.
			for (i = n-1; i >= 0; i--)
			{
				sum = b[i];
				for (j = i+1; j < n; j++)
					sum -= a[i,j]*b[j];
				b[i] = sum/a[i,i];
			}
		}
	}
}
