/*
 * Chooses a property grid data template from the value type of the property view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using RalvoLio.ViewModels.Properties;

namespace RalvoLio.Controls.Overlays
{
    internal class PropertyGridTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DefaultTemplate { get; set; }
        public DataTemplate StringTemplate { get; set; }
        public DataTemplate BoolTemplate { get; set; }
        public DataTemplate ColorTemplate { get; set; }

        /// <summary>
        /// The type tests run in order and the first match wins. An
        /// IValuePropertyViewModel&lt;int&gt; or &lt;double&gt; gets StringTemplate, so numbers are
        /// edited as text. &lt;bool&gt; gets BoolTemplate and &lt;Color&gt; gets ColorTemplate. Any
        /// other item, including null, gets DefaultTemplate, and a template that was never set is
        /// returned as null.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is IValuePropertyViewModel<String>)
                return StringTemplate;
            else if (item is IValuePropertyViewModel<int>)
            {
                return StringTemplate;
            }
            else if (item is IValuePropertyViewModel<double>)
            {
                return StringTemplate;
            }
            else if (item is IValuePropertyViewModel<bool>)
            {
                return BoolTemplate;
            }
            else if (item is IValuePropertyViewModel<Color>)
            {
                return ColorTemplate;
            }

            return DefaultTemplate;
        }
    }
}
