namespace OblaLio.Api.V23
{
    /// <summary>
    /// Geometric tolerance characteristics.
    /// </summary>
    public enum GeometricCharacteristic
    {
        Straightness,
        Flatness,
        Circularity,
        Cylindricity,
        ProfileOfLine,
        ProfileOfSurface,
        Angularity,
        Perpendicularity,
        Parallelism,
        Position,
        Concentricity,
        Symmetry,
        CircularRunout,
        TotalRunout
    }
}
