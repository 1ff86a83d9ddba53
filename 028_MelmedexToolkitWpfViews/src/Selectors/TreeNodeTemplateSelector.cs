/*
 * Chooses a tree node template from one dictionary shared by all instances, keyed by view model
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
    /// Implements the tree node item template selector.
    /// </summary>
    public class TreeNodeTemplateSelector : DataTemplateSelector
    {
        private static readonly TreeNodeTemplates _templates = new TreeNodeTemplates();

        /// <inheritdoc/>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is IOptionTreeItemViewModel)
            {
                return _templates[typeof(IOptionTreeItemViewModel)] as DataTemplate;
            }

            // There is no base selector fallback: any other item, null included, gets the option
            // base template.
            return _templates[typeof(IOptionBaseViewModel)] as DataTemplate;
        }
    }
}
