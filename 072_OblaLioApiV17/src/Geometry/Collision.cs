namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// How two regions meet: not at all, touching, or overlapping (as V19's).
    /// </summary>
    public enum Collision { None, Touch, Intersect }
}
