/*
 * Picks a data template for each selection tree entry: group view models get GroupTemplate and
 * group item view models get ItemTemplate.
 */
using System.Windows;
using System.Windows.Controls;
using RalvoLio.ViewModels.Selection;

namespace RalvoLio.Controls.Selection
{
    public class SelectionGroupsTemplateSelector : DataTemplateSelector
    {
        public DataTemplate GroupTemplate { get; set; }

        public DataTemplate ItemTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is ISelectionGroupViewModel)
            {
                return GroupTemplate;
            }
            if (item is ISelectionGroupItemViewModel)
            {
                return ItemTemplate;
            }

            // Any other item gets null, so this selector supplies no template for it.
            return null;
        }
    }
}
