namespace OblaLio.Api.V9.Geometry
{
    /// <summary>
    /// How the corners between offset curves are closed (ITrimmedCurve.Offset); the same members
    /// and values as V13's.
    /// </summary>
    public enum OffsetCornerType
    {
        Round = 0,
        LinearExtension = 1,
        NaturalExtension = 2,
    }
}
