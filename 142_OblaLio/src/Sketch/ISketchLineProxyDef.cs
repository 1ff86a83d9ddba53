namespace OblaLio.Sketch
{
    /// <summary>
    /// Definition of the sketch proxy of a line.
    /// </summary>
    public interface ISketchLineProxyDef : ISketchCurveProxyDef
    {
    }
}
