using System.Windows;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The text box of a numeric combo box. The combo's value is bound to the text box's <see cref="ValueTextProperty"/>
    /// (attached, so the inner text box of a <see cref="MelmedexNumericComboBox"/> can carry it) rather than to its text,
    /// so the automation peer flushes that binding when a value is set.
    /// </summary>
    public class MelmedexNumericComboTextBox : MelmedexTextBox
    {
        /// <summary>
        /// Identifies the ValueText attached property: the value text a combo's text box is bound to.
        /// </summary>
        public static readonly DependencyProperty ValueTextProperty =
            DependencyProperty.RegisterAttached("ValueText", typeof(string), typeof(MelmedexNumericComboTextBox),
                                                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Gets the value text of <paramref name="element"/>.
        /// </summary>
        public static string GetValueText(DependencyObject element)
        {
            return (string)element.GetValue(ValueTextProperty);
        }

        /// <summary>
        /// Sets the value text of <paramref name="element"/>.
        /// </summary>
        public static void SetValueText(DependencyObject element, string value)
        {
            element.SetValue(ValueTextProperty, value);
        }
    }
}
