using System;

namespace OblaLio.Geometry
{
	/// <summary>
	/// A rectangular matrix of any size, for the numeric solvers and mass properties.
	/// It owns its values: building one from an array, or casting one to an array, copies them.
	/// </summary>
	public class NMatrix
	{
		private readonly double[,] values;

		public NMatrix(double[,] values)
		{
			this.values = (double[,])values.Clone();
		}

		/// <summary>
		/// The identity matrix of the given size.
		/// </summary>
		public static NMatrix Identity(int size)
		{
			double[,] identity = new double[size, size];
			for (int i = 0; i < size; i++)
				identity[i, i] = 1;
			return new NMatrix(identity);
		}

		public int Rows { get { return values.GetLength(0); } }

		public int Columns { get { return values.GetLength(1); } }

		public double this[int row, int column]
		{
			get { return values[row, column]; }
		}

		public NMatrix Transpose
		{
			get
			{
				double[,] transpose = new double[Columns, Rows];
				for (int i = 0; i < Rows; i++)
					for (int j = 0; j < Columns; j++)
						transpose[j, i] = values[i, j];
				return new NMatrix(transpose);
			}
		}

		public static NMatrix operator *(NMatrix first, NMatrix second)
		{
			if (first.Columns != second.Rows)
				throw new ArgumentException("The first matrix must have as many columns as the second has rows.");
			double[,] product = new double[first.Rows, second.Columns];
			for (int i = 0; i < first.Rows; i++)
				for (int j = 0; j < second.Columns; j++)
				{
					double sum = 0;
					for (int k = 0; k < first.Columns; k++)
						sum += first.values[i, k] * second.values[k, j];
					product[i, j] = sum;
				}
			return new NMatrix(product);
		}

		public static NMatrix operator *(double factor, NMatrix matrix)
		{
			double[,] product = new double[matrix.Rows, matrix.Columns];
			for (int i = 0; i < matrix.Rows; i++)
				for (int j = 0; j < matrix.Columns; j++)
					product[i, j] = factor * matrix.values[i, j];
			return new NMatrix(product);
		}

		public static NMatrix operator +(NMatrix first, NMatrix second)
		{
			if (first.Rows != second.Rows || first.Columns != second.Columns)
				throw new ArgumentException("Matrices must have the same size.");
			double[,] sum = new double[first.Rows, first.Columns];
			for (int i = 0; i < first.Rows; i++)
				for (int j = 0; j < first.Columns; j++)
					sum[i, j] = first.values[i, j] + second.values[i, j];
			return new NMatrix(sum);
		}

		/// <summary>
		/// A copy of the entries, which the caller may change freely (the solvers factor it in place).
		/// </summary>
		public static implicit operator double[,](NMatrix matrix)
		{
			return (double[,])matrix.values.Clone();
		}
	}
}
