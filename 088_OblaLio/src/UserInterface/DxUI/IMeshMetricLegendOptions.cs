/*
 * Gives a legend's metric range and direction, and builds its marker array.
 */
namespace OblaLio.UserInterface.DxUI
{
    public interface IMeshMetricLegendOptions
    {
        float LegendMinMetric { get; }
        float LegendMaxMetric { get; }
        LegendDirection LegendType { get; }
        AmiMeshQualityLegendMarker[] BuildLegendMarkers();
    }
}
