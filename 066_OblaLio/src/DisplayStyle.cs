namespace OblaLio
{
    /// <summary>
    /// How a line is drawn against the depth of the scene: a Hidden line is hidden by what lies in front
    /// of it (depth tested), an AlwaysOnTop line is drawn over everything (LineAppearance's default).
    /// </summary>
    public enum DisplayStyle
    {
        Normal = 0,
        Hidden = 1,
        AlwaysOnTop = 2,
        // The handles' spellings: Default and Plain are the plain depth-tested line (Normal); Shaded,
        // the wide faint halo line drawn under a handle, and RoundCap, a line with round ends, take
        // new numbers.
        Default = Normal,
        Plain = Normal,
        Shaded = 3,
        RoundCap = 4,
        // The tools' ghost line (a faint ring drawn through the model): the next number.
        Ghost = 5,
        // The move handles' spellings: a solid line is Normal, a dashed one the hidden (dashed) style;
        // the faint transparent line and the near-sighted halo are the shaded halo line.
        SOLIDLINE = Normal,
        DASHEDLINE = Hidden,
        Transparent = Shaded,
        HalosNearSighted = Shaded,
        // The special-results translate handle's spelling of the same wide faint halo line.
        LightMaterialBasedOnViewBackground = Shaded
    }
}
