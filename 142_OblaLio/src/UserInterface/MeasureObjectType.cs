namespace OblaLio.UserInterface
{
    public enum MeasureObjectType
    {
        /// <summary>
        /// First member, so default(MeasureObjectType) is Line, not Unknown.
        /// </summary>
        Line,
        Circle,
        Arc,
        ConstructionLine,
        ConstructionCircle,
        Spline,
        Unknown,
        // Kinds callers name that the list above does not hold: a model edge, a distance.
        Edge,
        Distance,
        // Another spelling callers use.
        Construction_Circle = ConstructionCircle
    } ;
}
