namespace OblaLio.Api.V13.Geometry
{
    /// <summary>
    /// A bounded region of space, the geometry of a design body's shape (ITrimmedSpace).
    /// </summary>
    public class Space : Geometry
    {
        internal Space(OblaLio.Geometry.Space subject)
            : base(subject)
        {
        }
    }
}
