namespace OblaLio.Api.V17.Analysis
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
