using System.Collections;
using System.Windows;

namespace Melmedex.Toolkit.Wpf.Controls.Tree
{
    /// <summary>
    /// Base of the roots of virtualized trees: holds the rows in <see cref="ItemsSource"/>, a dependency
    /// property a tree's items source binds to, so replacing the rows refreshes the tree.
    /// </summary>
    public abstract class MelmedexVirtualizedDataRoot : DependencyObject, IMelmedexVirtualizedDataRoot
    {
        /// <summary>
        /// Identifies the <see cref="ItemsSource"/> property.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(nameof(ItemsSource), typeof(IEnumerable), typeof(MelmedexVirtualizedDataRoot), new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the rows of the tree.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }
    }
}
