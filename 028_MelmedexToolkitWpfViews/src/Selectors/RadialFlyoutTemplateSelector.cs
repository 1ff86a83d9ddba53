/*
 * Gives flyout buttons the option container template from a shared dictionary and gives every
 * other item an empty template.
 */
#region Using Directives

using System.Windows;
using System.Windows.Controls;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Radial;

#endregion

namespace Melmedex.Toolkit.Wpf.Views.Selectors
{
    /// <summary>
    /// Implements the radial option flyout template selector.
    /// </summary>
    public class RadialFlyoutTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// One shared empty template is returned for every other item, null included, so the
        /// content shows nothing rather than falling back to a default template.
        /// </summary>
        private static readonly DataTemplate _emptyTemplate = new DataTemplate();
        private static readonly ResourceDictionary _templates = new RadialFlyoutTemplates();

        /// <summary>
        /// Gets the templates collection.
        /// </summary>
        public ResourceDictionary Templates => _templates;

        /// <inheritdoc />
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is IRadialFlyoutButtonViewModel)
            {
                // The key is the option container interface, not the flyout interface, so flyout
                // content is laid out with the container template.
                return _templates[typeof(IOptionContainerViewModel)] as DataTemplate;
            }

            return _emptyTemplate;
        }
    }
}
