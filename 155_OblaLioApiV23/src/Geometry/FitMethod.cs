namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// Which curve kinds a fit may produce. LinesAndArcsTangentize also makes joints tangent.
    /// </summary>
    public enum FitMethod
    {
        Lines,
        Arcs,
        Splines,
        LinesAndArcs,
        LinesAndSplines,
        LinesAndArcsTangentize,
    }
}
