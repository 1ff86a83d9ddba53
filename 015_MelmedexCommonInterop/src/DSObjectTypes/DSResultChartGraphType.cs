/*
 * Chart kind: histogram 0, XY plot 1, no plot 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSResultChartGraphType : int
	{	// Members:
		HISTOGRAM = 0,
		XYPLOT = 1,
		NOPLOT = 2
	}
}
