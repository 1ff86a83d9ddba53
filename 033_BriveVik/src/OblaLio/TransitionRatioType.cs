namespace OblaLio
{
    /// <summary>
    /// The size functions a mesh's transition ratio default follows: none, curvature, proximity, or both.
    /// </summary>
    public enum TransitionRatioType
    {
        None = 0,
        Curvature = 1,
        Proximity = 2,
        CurvatureProximity = 3
    }
}
