namespace OblaLio.Sketch
{
    /// <summary>
    /// Definition of the sketch proxy of an axis.
    /// </summary>
    public interface ISketchAxisProxyDef : ISketchCurveProxyDef
    {
    }
}
