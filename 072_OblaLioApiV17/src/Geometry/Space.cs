namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// All of 3D space, as geometry (as V19's): the geometry of a solid or closed mesh.
    /// </summary>
    public class Space : Geometry
    {
        internal Space(OblaLio.Geometry.Space subject)
            : base((OblaLio.Geometry.IGeometry)subject)
        {
        }
    }
}
