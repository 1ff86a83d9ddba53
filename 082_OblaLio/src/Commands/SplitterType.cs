namespace OblaLio.Commands
{
    /// <summary>
    /// How a split-face command places its splitter: through a picked edge or face point, perpendicular
    /// from one edge, between points on two edges, or along a cutting face or curves. The API versions'
    /// SplitterType (V16, V17, V23) map to these members by name, at the same numbers 0 to 3.
    /// </summary>
    public enum SplitterType
    {
        EdgeOrFacePoint = 0,
        OneEdgePerpendicular = 1,
        TwoEdge = 2,
        FaceOrCurves = 3
    }
}
