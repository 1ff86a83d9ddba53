using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The return value structure from a closest point call.
    /// </summary>
    public interface IClosestPointResult
    {
        /// <summary>
        /// The closest point found on the geometry.
        /// </summary>
        Point Point { get; }

        /// <summary>
        /// The document object within the design that the geometry that was projected to belongs to.
        /// </summary>
        IDocObject Parent { get; }
    }
}
