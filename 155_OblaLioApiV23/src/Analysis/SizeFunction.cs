namespace OblaLio.Api.V23.Analysis
{
    /// <summary>
    /// Fixed ignores curvature and proximity.
    /// </summary>
    public enum SizeFunction
    {
        CurvatureAndProximity,
        Curvature,
        Proximity,
        Fixed
    }
}
