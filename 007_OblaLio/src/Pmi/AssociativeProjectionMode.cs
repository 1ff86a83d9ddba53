namespace OblaLio.Pmi
{
    /// <summary>
    /// How a linked annotation is placed relative to what it is linked to.
    /// </summary>
    public enum AssociativeProjectionMode
    {
        None,
        Direct,
        OrthogonalProjection,
        ProjectionDistance,
        Dimension,
    }
}
