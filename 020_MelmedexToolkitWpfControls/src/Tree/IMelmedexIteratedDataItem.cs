namespace Melmedex.Toolkit.Wpf.Controls.Tree
{
    /// <summary>
    /// A row of a flattened (iterated) virtualized tree, which knows its place in the flat list.
    /// </summary>
    public interface IMelmedexIteratedDataItem : IMelmedexVirtualizedDataItem
    {
        /// <summary>
        /// Gets the index of the row in the flat list of visible rows.
        /// </summary>
        int VisualIndex { get; }
    }
}
