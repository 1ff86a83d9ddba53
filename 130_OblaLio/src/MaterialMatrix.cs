/*
 * Wraps a double array as a matrix value without checking its length.
 */
namespace OblaLio
{
	public class MaterialMatrix
	{
		public double[] Matrix { get; private set; }

		public MaterialMatrix(double[] matrix)
		{
			Matrix = matrix;
		}
	}
}
