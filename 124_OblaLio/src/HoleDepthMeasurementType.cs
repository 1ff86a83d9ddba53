namespace OblaLio
{
    /// <summary>
    /// Where a hole's depth is measured to: the shoulder or the tip.
    /// </summary>
    public enum HoleDepthMeasurementType
    {
        ToShoulder,
        ToTip,
        // The hole ribbon's spelling: the depth to the drill point's tip.
        ToDrillPointTip = ToTip
    }
}
