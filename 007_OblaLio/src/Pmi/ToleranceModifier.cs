namespace OblaLio.Pmi
{
    /// <summary>
    /// A modifier of an imported feature control frame: its material condition (least, maximum,
    /// regardless of feature size), free state or tangent plane. The short letters are the ones
    /// the frame shows.
    /// </summary>
    public enum ToleranceModifier
    {
        None,
        LMC,
        L = LMC,
        AnyPointWithin = LMC,
        MMC,
        M = MMC,
        AllOver = MMC,
        RMS,
        S = RMS,
        TwistBorder = RMS,
        FreeState,
        F = FreeState,
        TangentPlane,
        ProjectedTolerance,
        Unit,
        Restrained,
        Virtual,
        Round,
        NonRound,
        SpatiallyDependent,
        Statistical,
        T = TangentPlane,
        Tangent = TangentPlane,
        NONE = None,
        NoModifier = None,
        NotFree = None,
        Free = FreeState,
        LeastMaterial = LMC,
        MaximumMaterial = MMC,
        RegardlessOfFeatureSize = RMS,
        Least = LMC,
        Maximum = MMC,
    }
}
