namespace OblaLio
{
    /// <summary>
    /// What the Pull tool does with an extrusion by default: what its options tab says, always
    /// create, cut or join, or keep the sketch.
    /// </summary>
    public enum DefaultPullExtrudeBehavior
    {
        OptionTab,
        AlwaysCreate,
        AlwaysCut,
        AlwaysJoin,
        SketchStays,
    }
}
