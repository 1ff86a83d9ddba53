namespace Melmedex.Common.Interop.DataAnalytics
{
    public interface IAnalyticsDB
    {
    }
}
