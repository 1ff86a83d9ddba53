namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// A cone of the program wrapped for V17 (as V19's is written); <see cref="Surface.Wrap"/> gives it.
    /// </summary>
    public class Cone : Surface
    {
        internal Cone(OblaLio.Geometry.Cone subject)
            : base(subject)
        {
        }
    }
}
