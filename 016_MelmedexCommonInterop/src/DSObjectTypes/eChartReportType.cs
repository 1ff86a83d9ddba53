/*
 * Codes 1 to 4 with none at zero; the chart-and-table value 3 equals 1 OR 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum eChartReportType
	{
		kChartReportTabularDataOnly = 1,
		kChartReportChartOnly = 2,
		kChartReportChartAndTabularData = 3,
		kChartReportNone = 4
	}
}
