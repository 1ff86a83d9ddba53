namespace OblaLio.Sketch
{
    /// <summary>
    /// Definition of the sketch proxy of a spline.
    /// </summary>
    public interface ISketchSplineProxyDef : ISketchCurveProxyDef
    {
    }
}
