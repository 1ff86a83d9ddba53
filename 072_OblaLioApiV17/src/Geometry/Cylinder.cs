namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// A cylinder of the program wrapped for V17 (as V19's is written); <see cref="Surface.Wrap"/> gives it.
    /// </summary>
    public class Cylinder : Surface
    {
        internal Cylinder(OblaLio.Geometry.Cylinder subject)
            : base(subject)
        {
        }
    }
}
