namespace OblaLio.Api.V23
{
    /// <summary>
    /// The kind of a design curve group; DesignCurveGroupOriginHelper maps it to and from the
    /// program's SketchCurveGroupType.
    /// </summary>
    public enum DesignCurveGroupType
    {
        General,
        Rectangle,
        Polyline
    }
}
