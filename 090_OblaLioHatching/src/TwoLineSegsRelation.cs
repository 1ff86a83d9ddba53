namespace OblaLio.Hatching
{
    /// <summary>
    /// How two line segments meet (Line.FindLineSegIntersection).
    /// </summary>
    public enum TwoLineSegsRelation
    {
        NoIntersections,
        NotParallelAndOneIntersection,
        HasSharedRegionAndOneStartPointInOtherLine
    }
}
