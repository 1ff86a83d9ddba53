namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// A sphere of the program wrapped for V17 (as V19's is written); <see cref="Surface.Wrap"/> gives it.
    /// </summary>
    public class Sphere : Surface
    {
        internal Sphere(OblaLio.Geometry.Sphere subject)
            : base(subject)
        {
        }
    }
}
