/*
 * Dense matrix helpers on rectangular arrays. Callers pass the dimensions and allocate each
 * output, which is overwritten, not added to. The helpers form products, transposes, AᵀA and Aᵀb
 * for the least-squares code.
 */
using System;

namespace OblaLio.Geometry
{
	public class MatrixAlgebra
	{
		/// <summary>
		/// C = A·B for A of size aRows×aCols and B of size aCols×bCols. C must be a separate array,
		/// because entries are written while A and B are still being read.
		/// </summary>
		public static void MatrixTimesMatrix(int aRows, int aCols, int bCols, double [,] A, 
			double [,] B, double [,] C)
		{

			int i, j, k;
			double accumulator;

			for(i = 0; i < aRows; i++)
			{
				for(j = 0; j < bCols; j++)
				{
					accumulator = 0.0;

					for(k = 0; k < aCols; k++)
					{
						accumulator += A[i,k] * B[k,j];
					}
					C[i,j] = accumulator;
				}
			}
		}

		/// <summary>
		/// B must be at least aCols×aRows.
		/// </summary>
		public static void MatrixTranspose(int aRows, int aCols, double [,] A, double [,] B)
		{
			int i, j;
			
			for(i = 0; i < aRows; i++)
			{
				for(j = 0; j < aCols; j++)
				{
					B[j,i] = A[i,j];
				}
			}
		}

		public static void MatrixTimesVector(int numRows, int numCols, double [,] A, double [] B, 
			double [] C)
		{
			int i;
			int j;
			
			double accumulator = 0;

			for(i = 0; i < numRows; i++)
			{
				accumulator = 0;

				for(j = 0; j < numCols; j++)
				{
					accumulator += A[i,j] * B[j];
				}
				C[i] = accumulator;
			}
		}

		/// <summary>
		/// C = AᵀB, summing down column i of A, so B has numRows entries and C has numCols.
		/// </summary>
		public static void SelfTransposeTimesVector(int numRows, int numCols, double [,] A, double [] B, 
			double [] C)
		{
			int i;
			int j;

			double accumulator = 0;

			for(i = 0; i < numCols; i++)
			{
				accumulator = 0;

				for(j = 0; j < numRows; j++)
				{
					accumulator += A[j,i] * B[j];
				}
				C[i] = accumulator;
			}
		}

		/// <summary>
		/// S = AᵀA, a symmetric numCols×numCols matrix.
		/// </summary>
		public static void SelfTransposeTimesSelf(int numRows, int numCols, double [,] A,
			double [,] S)
		{
			int i;
			int j;
			int k;
			double accumulator = 0;

			for(i = 0; i < numCols; i++)
			{
				for(j = 0; j < numCols; j++)
				{
					accumulator = 0;
					for(k = 0; k < numRows; k++)
					{
						accumulator += A[k,i] * A[k,j];
					}
					S[i,j] = accumulator;
				}
			}
		}

		public static void NormalizeColumns(int numRows, int numCols, double[,] A)
		{
			int nRows = numRows;
			int nCols = numCols;

			int i, j;
			double accumulator, element;

			for(i = 0; i < nCols; i++)
			{
				accumulator = 0;
				for(j = 0; j < nRows; j++)
				{
					element = A[j,i];
					accumulator += element * element;
				}

				// Zero columns are left unchanged to avoid dividing by zero.
				if (accumulator != 0)
				{
					accumulator = Math.Sqrt(accumulator);
					accumulator = 1/accumulator;
					
					for(j = 0; j < nRows; j++)
					{
						A[j,i] *= accumulator;
					}
				}
			}
		}

		/// <summary>
		/// Sorts vecValues ascending in place and carries vecIndex along, so vecIndex[i] is the
		/// original position of the i-th smallest value. For example, [3,1,2] gives indices
		/// [1,2,0].
		/// </summary>
		public static void SortVector(int n, double [] vecValues, int [] vecIndex)
		{
			for(int i = 0; i < n; i++)
				vecIndex[i] = i; 
			Array.Sort(vecValues, vecIndex);
		}

		public static double [] ExtractColumn(int numRows, int numCols, double [ , ] A, int colIndex)
		{
			int nRows = numRows;

			double[] colValues = new double[nRows];

			for(int i = 0; i < nRows; i++)
				colValues[i] = A[i,colIndex];

			return colValues;
		}
	}
}
