namespace OblaLio.Sketch
{
    /// <summary>
    /// Definition of the sketch proxy of an ellipse.
    /// </summary>
    public interface ISketchEllipseProxyDef : ISketchCurveProxyDef
    {
    }
}
