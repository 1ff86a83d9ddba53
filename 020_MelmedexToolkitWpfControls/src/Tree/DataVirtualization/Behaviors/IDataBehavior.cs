using System;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization.Behaviors
{
    /// <summary>
    /// The behavior that feeds a tree from a data source (see <see cref="TreeDataBehavior{T}"/>); disposed when
    /// the tree's source is cleared.
    /// </summary>
    public interface IDataBehavior : IDisposable
    {
        /// <summary>
        /// Feeds <paramref name="tree"/> from <paramref name="source"/>; called again when the source changes.
        /// </summary>
        void Initialize(ItemsControl tree, object source);
    }
}
