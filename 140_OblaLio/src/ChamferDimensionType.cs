namespace OblaLio
{
    /// <summary>
    /// How a chamfer is dimensioned: normal to the chamfer, linear, or as a C dimension (with
    /// its angle, or crossed with it).
    /// </summary>
    public enum ChamferDimensionType
    {
        NormalToChamfer,
        Normal = NormalToChamfer,
        Linear,
        CDimension,
        AngleCDimension,
        CAngleCrossDimension,
        Horizontal = Linear,
        Angular = AngleCDimension,
        None = 5,
    }
}
