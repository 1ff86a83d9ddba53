/*
 * Accepts a double array named mat and a drag flag to update a pattern.
 */
namespace OblaLio
{
	public interface IUpdateDCMPattern
	{
		void UpdatePattern(double[] mat, bool isDrag);
	}
}
