namespace OblaLio.Sketch
{
    /// <summary>
    /// Definition of the sketch proxy of a circle.
    /// </summary>
    public interface ISketchCircleProxyDef : ISketchCurveProxyDef
    {
    }
}
