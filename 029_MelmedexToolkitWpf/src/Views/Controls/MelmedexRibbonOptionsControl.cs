using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Ribbon;
using Melmedex.Toolkit.Wpf.Views.Templates;

namespace Melmedex.Toolkit.Wpf.Views.Controls
{
    /// <summary>
    /// The <see cref="MelmedexRibbonOptionsControl"/> is a derivative of the <see cref="MelmedexRibbon"/>
    /// with added predefined styles and easy MVVM binding.
    /// </summary>
    public class MelmedexRibbonOptionsControl : MelmedexRibbon
    {
        /// <summary>
        /// Runs once for the type ahead of any instance, so the metadata overrides below hold
        /// everywhere.
        /// </summary>
        static MelmedexRibbonOptionsControl()
        {
            // Lets the theme style keyed on this type apply instead of the base ribbon's style.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MelmedexRibbonOptionsControl),
                new FrameworkPropertyMetadata(typeof(MelmedexRibbonOptionsControl)));

            // Adds a coerce step to ItemsSource for this type only. It runs when the property is
            // set, not when items are added to the collection afterwards.
            ItemsSourceProperty.OverrideMetadata(
                typeof(MelmedexRibbonOptionsControl),
                new FrameworkPropertyMetadata(
                    default(IEnumerable), null, ItemsSourcePropertyCoerceValue));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexRibbonOptionsControl"/> class.
        /// </summary>
        public MelmedexRibbonOptionsControl()
        {
            // Use centralized data templates
            ItemTemplate = DataTemplates.Instance.Find(typeof(IOptionTabHeaderViewModel));
            // Tabs use one shared template for their headers and another for the selected tab's
            // content.
            ContentTemplate = DataTemplates.Instance.Find(typeof(IRibbonTabViewModel));
        }

        /// <summary>
        /// Validates the <see cref="System.Windows.Controls.ItemsControl.ItemsSource"/> for this <see cref="MelmedexRibbonOptionsControl"/>
        /// instance can only implement <see cref="IRibbonTabViewModel"/>
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="value">The provided value.</param>
        /// <returns>The value.</returns>
        /// <exception cref="InvalidOperationException"></exception>
        private static object ItemsSourcePropertyCoerceValue(DependencyObject d, object value)
        {
            // A null source is returned without validation.
            if (value != null)
            {
                if (value is IEnumerable enumerable)
                {
                    // Enumerates the whole source. Any item not implementing IRibbonTabViewModel
                    // makes the set throw, and an empty source is accepted.
                    if (enumerable.Cast<object>()
                        .Any(i => !(i is IRibbonTabViewModel)))
                    {
                        // throw exception
                        throw new InvalidOperationException(
                            "ItemSource of an MelmedexRibbonOptionsControl only supports items that implement IRibbonTabViewModel");
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Override this method to map <see cref="MelmedexRibbon"/> to 
        /// <see cref="MelmedexRibbonOptionsControlTabItem"/>.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Each tab is wrapped in this container type so its own tab style applies.
            return new MelmedexRibbonOptionsControlTabItem();
        }

        /// <summary>
        /// Is method is invoked every time an item in <see cref="ItemsControl.ItemsSource"/> is added.
        /// In the Framework, call <see cref="GetContainerForItemOverride"/> by default and this 
        /// method will return true for is (<see cref="MelmedexRibbonOptionsControlTabItem"/>.)
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is MelmedexRibbonOptionsControlTabItem;
        }
    }
}
