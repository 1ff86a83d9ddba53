namespace OblaLio.Modeler
{
    /// <summary>
    /// How thoroughly a body is checked. The number in a name is the kernel check level it
    /// stands for; a higher level runs more checks.
    /// </summary>
    public enum ModelerCheckLevel
    {
        Silent_0 = 0,
        Sanity_5 = 5,
        Validate_30 = 30,
        Intermediate_50 = 50,
        CompleteCheck_70 = 70,
        TopologyOnly_Evil,
        None = Silent_0,
        Basic = Sanity_5,
        Full = CompleteCheck_70,
        All = CompleteCheck_70,
        Exhaustive = CompleteCheck_70,
        Strongest = CompleteCheck_70,
        BodyCheck_TopologyOnly = TopologyOnly_Evil
    }
}
