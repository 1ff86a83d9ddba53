/*
 * Cached metric summary: a type code, then min, max, total and sum as doubles, and an integer
 * length.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public struct _sMetricsCachedData
	{
		public int metricsType;
	    public double metricsMin;
	    public double metricsMax;
	    public double metricsTotal;
	    public double metricsSum;
	    public int metricsLength;
	}
}
