namespace OblaLio.Api.V23
{
    /// <summary>
    /// How a hole's depth is measured; the members and their order are those of the scripting
    /// commands' HoleDepthMeasurementType, which HoleDepthMeasurementTypeHelper maps.
    /// </summary>
    public enum HoleDepthMeasurementType
    {
        ToShoulder,
        ToTip,
    }
}
