/*
 * Topology optimization node exposing the name used for its hyperlink.
 */
namespace OblaLio
{
    public interface ITopologyOptimizationNode
    {
        string HyperlinkName { get; }
    }
}
