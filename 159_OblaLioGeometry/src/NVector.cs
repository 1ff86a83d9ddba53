using System;

namespace OblaLio.Geometry
{
	/// <summary>
	/// A vector of any length, for the numeric solvers (Levenberg-Marquardt, linear systems).
	/// It owns its values: building one from an array, or casting one to an array, copies them.
	/// </summary>
	public class NVector
	{
		private readonly double[] values;

		/// <summary>
		/// A zero vector with <paramref name="count"/> entries.
		/// </summary>
		public NVector(int count)
		{
			values = new double[count];
		}

		public NVector(double[] values)
		{
			this.values = (double[])values.Clone();
		}

		public int Count { get { return values.Length; } }

		public double this[int index]
		{
			get { return values[index]; }
		}

		/// <summary>
		/// The sum of the squares of the entries.
		/// </summary>
		public double MagnitudeSquared
		{
			get
			{
				double sum = 0;
				for (int i = 0; i < values.Length; i++)
					sum += values[i] * values[i];
				return sum;
			}
		}

		public static NVector operator -(NVector vector)
		{
			return -1.0 * vector;
		}

		public static NVector operator +(NVector first, NVector second)
		{
			if (first.Count != second.Count)
				throw new ArgumentException("Vectors must have the same length.");
			double[] sum = new double[first.Count];
			for (int i = 0; i < sum.Length; i++)
				sum[i] = first.values[i] + second.values[i];
			return new NVector(sum);
		}

		public static NVector operator *(double factor, NVector vector)
		{
			double[] product = new double[vector.Count];
			for (int i = 0; i < product.Length; i++)
				product[i] = factor * vector.values[i];
			return new NVector(product);
		}

		/// <summary>
		/// A copy of the entries, which the caller may change freely.
		/// </summary>
		public static implicit operator double[](NVector vector)
		{
			return (double[])vector.values.Clone();
		}

		/// <summary>
		/// The vector as a column matrix (Count rows, one column).
		/// </summary>
		public static explicit operator NMatrix(NVector vector)
		{
			double[,] column = new double[vector.Count, 1];
			for (int i = 0; i < vector.Count; i++)
				column[i, 0] = vector.values[i];
			return new NMatrix(column);
		}

		/// <summary>
		/// The single column of a column matrix as a vector.
		/// </summary>
		public static explicit operator NVector(NMatrix matrix)
		{
			if (matrix.Columns != 1)
				throw new InvalidCastException("Only a matrix of one column converts to a vector.");
			double[] column = new double[matrix.Rows];
			for (int i = 0; i < column.Length; i++)
				column[i] = matrix[i, 0];
			return new NVector(column);
		}
	}
}
