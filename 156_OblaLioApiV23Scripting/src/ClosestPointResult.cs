/*
 * Closest-point results share one interface that gives the found point and the document object it
 * lies on. ClosestPointResult is a plain holder that is built internally from a parent and a
 * point.
 */
namespace OblaLio.Api.V23.Scripting
{
    public interface IClosestPointResult
    {
        Geometry.Point Point { get; }
        IDocObject Parent { get; }
    }
}

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The constructor takes the parent first and the point second, which is the reverse of the
    /// order in which the interface lists them.
    /// </summary>
    public class ClosestPointResult : IClosestPointResult
    {
        public OblaLio.Api.V23.Geometry.Point Point { get; private set; }

        public IDocObject Parent { get; private set; }

        internal ClosestPointResult( IDocObject parent, Geometry.Point point )
        {
            Point = point;
            Parent = parent;
        }
    }
}
