/*
 * Selects a radial button template from a shared dictionary, keyed by the view model interface the
 * item implements, and leaves any other item to the base selector.
 */
#region Using Directives

using System.Windows;
using System.Windows.Controls;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Radial;

#endregion

namespace Melmedex.Toolkit.Wpf.Views.Selectors
{
    /// <summary>
    /// Implements the radial option button template selector.
    /// </summary>
    public class RadialButtonTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Created once for the type and shared by every selector instance.
        /// </summary>
        private static readonly ResourceDictionary _templates = new RadialButtonTemplates();

        /// <summary>
        /// Gets the templates collection.
        /// </summary>
        public ResourceDictionary Templates => _templates;

        /// <inheritdoc />
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // An item implementing more than one of these interfaces gets the template of the
            // first check it passes.
            if (item is IRadialFlyoutButtonViewModel)
            {
                // The dictionary indexer gives null for an absent key, and the as cast gives null
                // for an entry that is not a template, so a missing template yields null rather
                // than an error.
                return _templates[typeof(IRadialFlyoutButtonViewModel)] as DataTemplate;
            }
            else if (item is IRadialButtonViewModel)
            {
                return _templates[typeof(IRadialButtonViewModel)] as DataTemplate;
            }
            else if (item is IRadialThreeStateButtonViewModel)
            {
                return _templates[typeof(IRadialThreeStateButtonViewModel)] as DataTemplate;
            }

            // Return base template.
            return base.SelectTemplate(item, container);
        }
    }
}
