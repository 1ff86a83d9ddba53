namespace OblaLio.Api.V19
{
    /// <summary>
    /// Where a hole's depth is measured to; the program's members in its order (HoleDepthMeasurementTypeHelper
    /// maps them).
    /// </summary>
    public enum HoleDepthMeasurementType
    {
        ToShoulder,
        ToTip
    }
}
