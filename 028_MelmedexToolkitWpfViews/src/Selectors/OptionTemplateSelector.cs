/*
 * Picks a data template for an option view model, trying four sources in order. First the
 * selector's own template dictionary by the item's interfaces, then the container's resource scope
 * by those interfaces, then the container's scope by the item's concrete type, and finally the
 * base selector. Interface lookups skip the option base interface, property-change notification
 * and every interface in the base view model namespace, so only more specific contracts decide the
 * template.
 */
#region Using Directives

using System;
using System.Windows;
using System.Windows.Controls;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

#endregion

namespace Melmedex.Toolkit.Wpf.Views.Selectors
{
    /// <summary>
    /// Implements the option template selector.
    /// </summary>
    public class OptionTemplateSelector : DataTemplateSelector
    {
        private static readonly ResourceDictionary _templates = new OptionTemplates();
        /// <summary>
        /// A detached element holding the shared dictionary lets FindByInterface call
        /// TryFindResource on it, so one lookup routine serves both the own dictionary and a real
        /// container. Being in no tree, this element's search covers only its own resources and
        /// then the application's resources.
        /// </summary>
        private static readonly FrameworkElement _element = new FrameworkElement { Resources = _templates };

        /// <summary>
        /// Gets the templates collection.
        /// </summary>
        public ResourceDictionary Templates => _templates;

        private static DataTemplate FindByInterface(Type type, DependencyObject container)
        {
            if (container is FrameworkElement element)
            {
                // The first interface with a template wins. For each interface, a resource keyed
                // by the Type itself is tried before one keyed by a DataTemplateKey for it.
                foreach (Type i in type.GetInterfaces())
                {
                    if (i == typeof(IOptionBaseViewModel) || i == typeof(System.ComponentModel.INotifyPropertyChanged) || i.Namespace == typeof(IBaseViewModel).Namespace)
                    {
                        continue;
                    }

                    if (element.TryFindResource(i) is DataTemplate template1)
                    {
                        return template1;
                    }

                    if (element.TryFindResource(new DataTemplateKey(i)) is DataTemplate template2)
                    {
                        return template2;
                    }
                }
            }

            return null;
        }

        /// <inheritdoc />
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // A null item gets no template.
            if (item is null)
            {
                return null;
            }

            Type type = item.GetType();

            // Example: for an item implementing a tree item interface outside the base namespace,
            // a template keyed by that interface in the own dictionary is used even if the
            // container defines one for the concrete class.
            return FindByInterface(type, _element) ?? FindByInterface(type, container) ?? FindByType(type, container) ?? base.SelectTemplate(item, container);
        }

        private DataTemplate FindByType(Type type, DependencyObject container)
        {
            DataTemplate result = null;

            if (container is FrameworkElement element)
            {
                // Only a DataTemplateKey for the exact concrete type matches here; base classes
                // are not searched.
                result = element.TryFindResource(new DataTemplateKey(type)) as DataTemplate;
            }

            return result;
        }
    }
}
