namespace OblaLio
{
    /// <summary>
    /// How a boundary condition's region is kept when a topology optimization inflates the
    /// boundary condition regions (its BCInflationSize): not at all, or by offsetting the picked
    /// faces and mesh regions (the inflation preview's offset meshes).
    /// </summary>
    public enum NominalInflationBC
    {
        None = 0,
        MeshInflation = 1
    }
}
