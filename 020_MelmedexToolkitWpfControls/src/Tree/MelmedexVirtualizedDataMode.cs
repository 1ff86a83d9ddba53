namespace Melmedex.Toolkit.Wpf.Controls.Tree
{
    /// <summary>
    /// How a virtualized tree walks its source: node by node as they are expanded, as one iterated list of the
    /// expanded nodes, or as the list of the nodes that match a search.
    /// </summary>
    public enum MelmedexVirtualizedDataMode
    {
        Lazy,
        Iterated,
        Search
    }
}
