namespace OblaLio.Api.V18.Unsupported.Live
{
    /// <summary>
    /// The axis a calculator reads along, in the order of the internal ScDirectionType.
    /// </summary>
    public enum DirectionType
    {
        Arbitrary = 0,
        XAxis = 1,
        YAxis = 2,
        ZAxis = 3
    }
}
