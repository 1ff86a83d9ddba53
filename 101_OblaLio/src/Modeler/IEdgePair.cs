/*
 * Pairs a tool edge with a target edge; both are read-only.
 */
namespace OblaLio.Modeler
{
    public interface IEdgePair
    {
        IEdge ToolEdge { get; }
        IEdge TargetEdge { get; }
    }
}
