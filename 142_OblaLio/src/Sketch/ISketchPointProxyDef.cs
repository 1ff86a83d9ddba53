namespace OblaLio.Sketch
{
    /// <summary>
    /// Definition of the sketch proxy of a point.
    /// </summary>
    public interface ISketchPointProxyDef : ISketchSplineProxyDef
    {
    }
}
