namespace OblaLio
{
    /// <summary>
    /// The volume mesh growth rate presets the add-mesh panel defaults to.
    /// </summary>
    public enum GrowthRateValueType
    {
        Medium = 0,
        Fast = 1
    }
}
