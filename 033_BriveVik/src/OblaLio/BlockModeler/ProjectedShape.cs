namespace OblaLio.BlockModeler
{
    /// <summary>
    /// Which projected edge shapes the blocking computes, passed as a uint flag; any value above
    /// zero turns projected shapes on.
    /// </summary>
    public enum ProjectedShape
    {
        NoProjectedShapes = 0,
        ShowOnlyOnMeshUpdate = 1,
        CalculateForFormalProjections = 2,
        CalculateForInformalProjections = 3
    }
}
