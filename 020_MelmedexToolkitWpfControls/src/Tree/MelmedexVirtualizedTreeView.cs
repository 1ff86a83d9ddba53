using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.Tree
{
    /// <summary>
    /// The toolkit's tree over a virtualized data source, styled by the toolkit's theme. Its data source, mode and row
    /// height are inherited attached properties, so the panels, rows and behaviors inside the tree read them from any
    /// element.
    /// </summary>
    public class MelmedexVirtualizedTreeView : Control
    {
        /// <summary>
        /// Identifies the Source attached property: the data source of the tree.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.RegisterAttached("Source", typeof(object),
            typeof(MelmedexVirtualizedTreeView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the Mode attached property: how the tree walks its source.
        /// </summary>
        public static readonly DependencyProperty ModeProperty = DependencyProperty.RegisterAttached("Mode", typeof(MelmedexVirtualizedDataMode),
            typeof(MelmedexVirtualizedTreeView), new FrameworkPropertyMetadata(MelmedexVirtualizedDataMode.Lazy, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the ItemHeight attached property: the height of one row.
        /// </summary>
        public static readonly DependencyProperty ItemHeightProperty = DependencyProperty.RegisterAttached("ItemHeight", typeof(double),
            typeof(MelmedexVirtualizedTreeView), new FrameworkPropertyMetadata(24.0, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsMeasure));

        static MelmedexVirtualizedTreeView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexVirtualizedTreeView), new FrameworkPropertyMetadata(typeof(MelmedexVirtualizedTreeView)));
        }

        public static object GetSource(DependencyObject element) => element.GetValue(SourceProperty);

        public static void SetSource(DependencyObject element, object value) => element.SetValue(SourceProperty, value);

        public static MelmedexVirtualizedDataMode GetMode(DependencyObject element) => (MelmedexVirtualizedDataMode)element.GetValue(ModeProperty);

        public static void SetMode(DependencyObject element, MelmedexVirtualizedDataMode value) => element.SetValue(ModeProperty, value);

        public static double GetItemHeight(DependencyObject element) => (double)element.GetValue(ItemHeightProperty);

        public static void SetItemHeight(DependencyObject element, double value) => element.SetValue(ItemHeightProperty, value);
    }
}
