/*
 * Supplies the selection-filter control and a template selector that gives every item the same
 * node template.
 */
using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Status
{
    internal class SelectionFilterTemplateSelector : DataTemplateSelector
    {
        public DataTemplate NodeTemplate { get; set; }

        /// <summary>
        /// Ignores the item and container and returns NodeTemplate, which is null until it is set.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            return NodeTemplate;
        }
    }

    public partial class SelectionFilterControl
    {
        public SelectionFilterControl()
        {
            InitializeComponent();
        }
    }
}
