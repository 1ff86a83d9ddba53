using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.Tree
{
    /// <summary>
    /// The toolkit's tree grid (a tree with columns), styled by the toolkit's theme. The indent of a row is an attached
    /// property of the row.
    /// </summary>
    public class MelmedexTreeGrid : Control
    {
        /// <summary>
        /// Identifies the Indent attached property: how far a row is indented (its depth in the tree times the step).
        /// </summary>
        public static readonly DependencyProperty IndentProperty = DependencyProperty.RegisterAttached("Indent", typeof(double),
            typeof(MelmedexTreeGrid), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsParentArrange));

        static MelmedexTreeGrid()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexTreeGrid), new FrameworkPropertyMetadata(typeof(MelmedexTreeGrid)));
        }

        public static double GetIndent(DependencyObject element) => (double)element.GetValue(IndentProperty);

        public static void SetIndent(DependencyObject element, double value) => element.SetValue(IndentProperty, value);
    }
}
