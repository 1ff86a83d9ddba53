namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Cached metric statistics; metricsSum and metricsTotal are separate fields.
/// </summary>
public struct _sMetricsCachedData
{
    public int metricsType;

    public double metricsMin;

    public double metricsMax;

    public double metricsTotal;

    public double metricsSum;

    public int metricsLength;
}
