using System.Collections;

namespace Melmedex.Toolkit.Wpf.Controls.Tree
{
    /// <summary>
    /// The root of a virtualized tree: the rows a tree's items source is bound to.
    /// </summary>
    public interface IMelmedexVirtualizedDataRoot
    {
        /// <summary>
        /// Gets the rows of the tree.
        /// </summary>
        IEnumerable ItemsSource { get; }
    }
}
