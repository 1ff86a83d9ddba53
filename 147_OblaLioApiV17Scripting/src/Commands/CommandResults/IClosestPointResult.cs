/*
 * Read-only result holding a found Point and the IDocObject given as its Parent.
 */
using ScriptFoundation.Source;
using OblaLio.Api.V17.Geometry;

namespace OblaLio.Api.V17.Scripting.Commands.CommandResults
{
    public interface IClosestPointResult
    {
        Point Point { get; }
        IDocObject Parent { get; }
    }
}
