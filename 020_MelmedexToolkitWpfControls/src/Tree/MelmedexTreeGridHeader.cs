using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.Tree
{
    /// <summary>
    /// The column header of the toolkit's tree grid, styled by the toolkit's theme. The width of the content left of
    /// the tree column is an inherited attached property, so the rows and panels below line up with it.
    /// </summary>
    public class MelmedexTreeGridHeader : Control
    {
        /// <summary>
        /// Identifies the LeftContentWidth attached property.
        /// </summary>
        public static readonly DependencyProperty LeftContentWidthProperty = DependencyProperty.RegisterAttached("LeftContentWidth", typeof(double),
            typeof(MelmedexTreeGridHeader), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsArrange));

        static MelmedexTreeGridHeader()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexTreeGridHeader), new FrameworkPropertyMetadata(typeof(MelmedexTreeGridHeader)));
        }

        public static double GetLeftContentWidth(DependencyObject element) => (double)element.GetValue(LeftContentWidthProperty);

        public static void SetLeftContentWidth(DependencyObject element, double value) => element.SetValue(LeftContentWidthProperty, value);
    }
}
