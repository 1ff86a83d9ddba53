namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// An object of finite extent: its bounding box after a transformation, and its extreme point
    /// in given directions (as V19's).
    /// </summary>
    public interface IBounded
    {
        Box GetBoundingBox(Matrix trans);

        Box GetBoundingBox(Matrix trans, bool tight);

        Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC);
    }
}
