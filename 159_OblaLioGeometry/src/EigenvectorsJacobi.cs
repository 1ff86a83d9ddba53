/*
 * Computes eigenvalues and eigenvectors of a real symmetric matrix by cyclic Jacobi rotations.
 * DoJacobi does the work and leaves its results in instance fields, so the eigenvalue and
 * eigenvector accessors only mean something after a call; the scalar fields carry the current
 * rotation terms from DoJacobi into Rotate. FindEigenValsAndVectors and EigenDecomposition3D wrap
 * DoJacobi, pair each eigenvalue with its eigenvector as a Direction, and order the pairs by
 * ascending eigenvalue through SortByEigenvalues.
 */
using System;
using System.Collections.Generic;

using OblaLio.Collections;

namespace OblaLio.Geometry
{
	public class EigenvectorsJacobi
	{
		private int numRows, numCols;
		private double [] eigenvalues;
		private double [,] eigenvectors;
		
		private int nrot;
		/// <summary>
		/// Scratch terms of the current rotation; DoJacobi must set s and tau before each Rotate
		/// call reads them.
		/// </summary>
		private double tresh, theta, tau, t, sm, s, h, g, c;

		public int NumRows
		{
			get { return numRows; }
		}

		public int NumCols
		{
			get { return numCols; }
		}


		public double [] Eigenvalues
		{
			get { return eigenvalues; }
		}

		public double [ , ] Eigenvectors
		{
			get { return eigenvectors; }
		}

		public double GetEigenvalue(int k)
		{
			return eigenvalues[k];
		}

		/// <summary>
		/// Copies column k of the eigenvector matrix, because eigenvectors are stored as columns.
		/// </summary>
		public double[] GetEigenvector(int k)
		{
			double [] vectorValues = new double [numRows];

			for(int i = 0; i < numRows; i++)
			{
				vectorValues[i] = eigenvectors[i,k];
			}

			return vectorValues;
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		public EigenvectorsJacobi()
		{
		}

		/// <summary>
		/// Applies the current rotation to the pair a[i,j], a[k,l] using the s and tau fields; g
		/// and h hold the old values so both updates use them.
		/// </summary>
		private void Rotate(double [ , ] a, int i, int j, int k, int l)
		{
			g = a[i,j];
			h = a[k,l];
			a[i,j] = g-s*(h+g*tau);
			a[k,l] = h+s*(g-h*tau);
		}

		/// <summary>
		/// Solves for all eigenvalues of the matrix using the Cyclic 
		/// Jacobi Method
		/// </summary>
		/// <param name="arrayRank">dimension of the square matrix</param>
		/// <param name="arrayValues">the square matrix values</param>
		/// <returns>true if routine converged</returns>
		public bool DoJacobi(int arrayRank, double [] arrayValues)
		{
			double [ , ] a = new double [arrayRank, arrayRank];
			for(int i = 0; i < arrayRank; i++)
			{
				for(int j = 0; j < arrayRank; j++)
				{
					// Element i*arrayRank+j goes to row i, column j.
					a[i,j] = arrayValues[i*arrayRank+j];
				}
			}
			return DoJacobi(a);
		}

		/// <summary>
		/// Solves for all eigenvalues of the matrix using the Cyclic 
		/// Jacobi Method
		/// </summary>
		/// <returns>true if routine converged</returns>
		public bool DoJacobi(double [ , ] a)
		{
			// The size comes from the element count, so a must be square; a is changed in place,
			// and only its diagonal and upper triangle are read.
			numRows = Convert.ToInt32(Math.Sqrt(a.Length));
			numCols = numRows;
			eigenvalues = new double [numRows];
			eigenvectors = new double [numRows, numRows];

			int iter;
			int k, m, n, p;
			double [] b, z;

			b = new double [numRows];
			z = new double [numRows];
			
			for(n=0; n < numRows; n++)
			{
				for(m = 0; m < numRows; m++)
				{
					eigenvectors[n, m] = 0;
				}
				eigenvectors[n, n] = 1;
			}
			for(p = 0; p < numRows; p++)
			{
				// b keeps the diagonal from the start of a sweep and z sums the changes made
				// during it; eigenvalues is updated on each rotation and reset from b+z after each
				// sweep.
				b[p] = eigenvalues[p] = a[p,p];
				z[p] = 0;
			}
			nrot = 0;

			try
			{ 
				// At most 50 sweeps; success needs the sum of off-diagonal magnitudes to reach
				// exactly zero, otherwise the method returns false.
				for(iter = 1; iter <= 50; iter++)
				{
					sm = 0;
					for(n = 0; n < numRows-1; n++)
					{
						for(m = n+1; m < numRows; m++)
						{
							sm += Math.Abs(a[n,m]);
						}
					}
					// Have Eigenvalues
					if (sm == 0) return true;

					// In the first three sweeps only elements above 0.2*sm/n² are rotated; for
					// example, n=3 and sm=9 give a threshold of 0.2.
					if (iter < 4) tresh=0.2*sm/(numRows*numRows);
					else tresh=0.0;
					for(p = 0; p < numRows-1; p++)
					{
						for(n = p+1; n < numRows; n++)
						{
							g = 100*Math.Abs(a[p,n]);
							// After four sweeps, an element that is negligible next to both
							// diagonal entries in float precision is zeroed without a rotation.
							if (iter > 4 && 
								(float)(Math.Abs(eigenvalues[p]) + g) == (float)Math.Abs(eigenvalues[p]) 
								&& (float)(Math.Abs(eigenvalues[n]) + g) == (float)Math.Abs(eigenvalues[n]))
							{
								a[p,n] = 0;
							}	
							else if (Math.Abs(a[p,n]) > tresh)
							{
								h = eigenvalues[n]-eigenvalues[p];
								// When h dwarfs the element, t = a/h approximates the tangent
								// without squaring theta.
								if ((Math.Abs(h) + g) == Math.Abs(h))
								{
									t = a[p,n]/h;
								}
								else
								{
									// t is the smaller-magnitude root of t²+2θt−1=0, the tangent
									// of the rotation angle, and takes the sign of theta.
									theta = 0.5*h/a[p,n];
									t = 1.0/(Math.Abs(theta) + Math.Sqrt(1.0+theta*theta));
									if (theta < 0.0) t = -t;
								}
								// c and s are the cosine and sine of the angle; tau = s/(1+c) is
								// the form Rotate uses.
								c=1.0/Math.Sqrt(1+t*t);
								s=t*c;
								tau=s/(1.0+c);
								h=t*a[p,n];
								z[p] -= h;
								z[n] += h;
								eigenvalues[p] -= h;
								eigenvalues[n] += h;
								a[p,n]=0.0;
								// The three loops cover k before p, between p and n, and after n,
								// so every element they rotate stays in the upper triangle.
								for(k = 0;k < p; k++)
									Rotate(a, k, p, k, n);
								for(k = p+1; k < n; k++)
									Rotate(a, p, k, k, n);
								for(k = n+1; k < numRows; k++)
									Rotate(a, p, k, n, k);
								// Accumulates the rotation into the eigenvector columns.
								for(k = 0; k < numRows; k++)
									Rotate(eigenvectors, k, p, k, n);
							    ++nrot;
							}
						}
					}
					for(p = 0; p < numRows; p++)
					{
						b[p] += z[p];
						eigenvalues[p] = b[p];
						z[p] = 0;
					}
				}
				// Too many iterations
				return false;
			}
			catch (Exception)
			{
				// Any exception is reported as non-convergence.
				return false;
			}
		}

		/// <summary> The input is a square matrix. The input matrix should already be
		/// in one-dimensional format, stored in column-major order. </summary>
		public IList<Pair<double, Direction>> FindEigenValsAndVectors(double [] matrixInOneDim, int oneDimMatrixLength)
		{
			// A non-square length or a failed convergence returns this EmptyList default rather
			// than null.
			IList<Pair<double, Direction>> list = EmptyList<Pair<double, Direction>>.Default;

			int matrixDim = Convert.ToInt32(Math.Sqrt(oneDimMatrixLength));
			if (!Accuracy.EqualDoubles(matrixDim*matrixDim, oneDimMatrixLength))
				 return list;

			double [ , ] matrixInTwoDim = new double[ matrixDim, matrixDim];

			for (int i = 0; i < matrixDim; i++)
			{
				for (int j = 0; j < matrixDim; j++)
				{
					matrixInTwoDim[i,j] = matrixInOneDim[i * matrixDim + j];
				}
			}

			if (!DoJacobi(matrixInTwoDim))
				return list;

			list = new List<Pair<double, Direction> >();

			for (int i = 0; i < matrixDim; i++)
			{
				// Only the first three components of each eigenvector column are used.
				Direction vector = new Direction(Eigenvectors[0,i], Eigenvectors[1,i], Eigenvectors[2,i]);

				Pair<double, Direction> pair = new Pair<double, Direction>(Eigenvalues[i], vector);
				list.Add(pair);
			}

			SortByEigenvalues(list);

			return list;
		}

		 
		/// <summary>
		/// Sorts the list in place by ascending First. Items move into alreadySorted, each inserted
		/// before the first sorted item it is smaller than; an item is appended only when no
		/// remaining item is smaller than any sorted one. For example, [2,5,1]: 2 is taken, 1 goes
		/// before it, and 5 is appended, giving [1,2,5].
		/// </summary>
		public void SortByEigenvalues(IList<Pair<double, Direction>> toBeSorted)
		{
			IList<Pair<double, Direction>> alreadySorted = new List<Pair<double, Direction>>();
			bool foundPlace = false;
			
			while (toBeSorted.Count > 0)
			{
				//sort the first pair into already sorted list
				if (!foundPlace)
				{
					alreadySorted.Add(toBeSorted[0]);
					toBeSorted.RemoveAt(0);
					if (toBeSorted.Count == 0) break;
				}

				foundPlace = false;

				for (int i = 0; !foundPlace && i < alreadySorted.Count; i++)
				{
					for (int j = 0; j < toBeSorted.Count; j++)
					{
						if (toBeSorted[j].First < alreadySorted[i].First)
						{
							alreadySorted.Insert(i, toBeSorted[j]);
							toBeSorted.RemoveAt(j);
							foundPlace = true;
							break;
						}
					}
				}
			}
			
			// toBeSorted is empty here, so refilling it leaves the caller's list sorted.
			for (int i = 0; i < alreadySorted.Count; i++)
				toBeSorted.Add(alreadySorted[i]);
		}


		/// <summary>
		/// Returns null if DoJacobi does not converge, unlike FindEigenValsAndVectors, which
		/// returns an empty list.
		/// </summary>
		public static IList<Pair<double, Direction>> EigenDecomposition3D(NMatrix matrix) 
		{
			EigenvectorsJacobi jacobi = new EigenvectorsJacobi();

			if (!jacobi.DoJacobi(matrix))
				return null;

			IList<Pair<double, Direction>> pairs = new List<Pair<double, Direction>>();

			for (int i = 0; i < 3; i++)
			{
				Vector dir = new Vector(jacobi.Eigenvectors[0,i], jacobi.Eigenvectors[1,i], jacobi.Eigenvectors[2,i]);
				pairs.Add(new Pair<double, Direction>(jacobi.Eigenvalues[i], new Direction(dir)));
			}

			jacobi.SortByEigenvalues(pairs);
			return pairs;
		}
	}
}
