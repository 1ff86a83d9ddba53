namespace OblaLio
{
    /// <summary>
    /// The general meshing level (coarse for a body filter, medium otherwise).
    /// </summary>
    public enum GeneralMeshingLevelType
    {
        Coarse = 0,
        Medium = 1
    }
}
