using OblaLio.Api.V17.Geometry;

namespace OblaLio.Api.V17.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The result of ClosestPoint.Get on a body when the point lies on none of its edges or faces:
    /// the point and the body.
    /// </summary>
    public class ClosestPointResult : IClosestPointResult
    {
        public Point Point
        {
            get;
            private set;
        }

        public IDocObject Parent
        {
            get;
            private set;
        }

        internal ClosestPointResult(IDocObject parent, Point point)
        {
            this.Point = point;
            this.Parent = parent;
        }
    }
}
