using System;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// A convolution kernel for <see cref="ImageEffects.Convolution"/>: the integer weights (Matrix[x, y]), the divisor
	/// (Factor) and the value added to each channel (Offset). An isotropic kernel is one row that is applied along
	/// both axes, once as written and once transposed.
	/// </summary>
	internal sealed class ConvolutionMatrix
	{
		private readonly int[,] _matrix;
		private readonly int _factor;
		private readonly int _offset;
		private readonly bool _isIsotropic;

		public ConvolutionMatrix(int[,] matrix, int factor, int offset, bool isIsotropic)
		{
			if (matrix == null) throw new ArgumentNullException("matrix");
			_matrix = matrix;
			_factor = factor;
			_offset = offset;
			_isIsotropic = isIsotropic;
		}

		public int[,] Matrix
		{
			get { return _matrix; }
		}

		/// <summary>The kernel's width: the first index of Matrix.</summary>
		public int DimX
		{
			get { return _matrix.GetLength(0); }
		}

		/// <summary>The kernel's height: the second index of Matrix.</summary>
		public int DimY
		{
			get { return _matrix.GetLength(1); }
		}

		public int Factor
		{
			get { return _factor; }
		}

		public int Offset
		{
			get { return _offset; }
		}

		public bool IsIsotropic
		{
			get { return _isIsotropic; }
		}
	}
}
