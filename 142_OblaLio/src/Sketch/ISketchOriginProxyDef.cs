namespace OblaLio.Sketch
{
    /// <summary>
    /// Definition of the sketch proxy of the origin.
    /// </summary>
    public interface ISketchOriginProxyDef : ISketchSplineProxyDef
    {
    }
}
