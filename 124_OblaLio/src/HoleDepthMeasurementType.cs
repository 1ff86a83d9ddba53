namespace OblaLio
{
    /// <summary>
    /// Where a hole's depth is measured to: the shoulder or the tip.
    /// </summary>
    public enum HoleDepthMeasurementType
    {
        ToShoulder,
        ToTip
    }
}
