/*
 * Chooses a stacked menu template from one dictionary shared by all instances, keyed by view model
 * interface.
 */
#region Using Directives

using System.Windows;
using System.Windows.Controls;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

#endregion

namespace Melmedex.Toolkit.Wpf.Views.Selectors
{
    /// <summary>
    /// Implements the stacked menu item template selector.
    /// </summary>
    public class StackedMenuTemplateSelector : DataTemplateSelector
    {
        private static readonly StackedMenuTemplates _templates = new StackedMenuTemplates();

        /// <inheritdoc/>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is IOptionStackedMenuItemViewModel)
            {
                return _templates[typeof(IOptionStackedMenuItemViewModel)] as DataTemplate;
            }

            // There is no base selector fallback: any other item, null included, gets the option
            // base template.
            return _templates[typeof(IOptionBaseViewModel)] as DataTemplate;
        }
    }
}
