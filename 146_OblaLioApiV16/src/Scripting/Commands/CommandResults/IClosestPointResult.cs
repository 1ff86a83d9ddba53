/*
 * Exposes a read-only result pairing a Point with a parent IDocObject.
 */
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    #region ClosestPointResult
    public interface IClosestPointResult
    {
        Point Point { get; }
        IDocObject Parent { get; }
    }
    #endregion
}
