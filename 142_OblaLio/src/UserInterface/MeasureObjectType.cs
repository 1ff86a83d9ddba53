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
        Unknown
    } ;
}
