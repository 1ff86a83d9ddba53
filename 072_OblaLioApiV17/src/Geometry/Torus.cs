namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// A torus of the program wrapped for V17 (as V19's is written); <see cref="Surface.Wrap"/> gives it.
    /// </summary>
    public class Torus : Surface
    {
        internal Torus(OblaLio.Geometry.Torus subject)
            : base(subject)
        {
        }
    }
}
