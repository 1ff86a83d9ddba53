using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls.Radial;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Radial;
using Melmedex.Toolkit.Wpf.Views.Templates;

namespace Melmedex.Toolkit.Wpf.Views.Controls
{
    /// <summary>
    /// The <see cref="MelmedexRadialFlyoutListOptionsControl"/> is a derivative of the <see cref="MelmedexRadialFlyoutList"/>
    /// with added predefined styles and easy MVVM binding.
    /// </summary>
    public class MelmedexRadialFlyoutListOptionsControl : MelmedexRadialFlyoutList
    {
        /// <summary>
        /// Runs once per type before the first instance, so the metadata overrides below hold for
        /// every instance.
        /// </summary>
        static MelmedexRadialFlyoutListOptionsControl()
        {
            // Lets the theme style keyed on this type replace the base control's style.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MelmedexRadialFlyoutListOptionsControl),
                new FrameworkPropertyMetadata(typeof(MelmedexRadialFlyoutListOptionsControl)));

            // Adds a coerce step to ItemsSource for this type only. It fires when the property is
            // set, so items added later to the same collection are not checked.
            ItemsSourceProperty.OverrideMetadata(
                typeof(MelmedexRadialFlyoutListOptionsControl), 
                new FrameworkPropertyMetadata(
                    default(IEnumerable), null, ItemsSourcePropertyCoerceValue));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexRadialFlyoutListOptionsControl"/> class.
        /// </summary>
        public MelmedexRadialFlyoutListOptionsControl()
        {
            // Use centralized data templates
            ItemTemplate = DataTemplates.Instance.Find(typeof(IRadialButtonBaseViewModel));
        }

        /// <summary>
        /// Validates the <see cref="System.Windows.Controls.ItemsControl.ItemsSource"/> for this <see cref="MelmedexRadialFlyoutListOptionsControl"/>
        /// instance can only implement <see cref="IRadialButtonBaseViewModel"/>
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="value">The provided value.</param>
        /// <returns>The value.</returns>
        /// <exception cref="InvalidOperationException"></exception>
        private static object ItemsSourcePropertyCoerceValue(DependencyObject d, object value)
        {
            // A null source is returned unchanged without validation.
            if (value != null)
            {
                if (value is IEnumerable enumerable)
                {
                    // Enumerates the entire source. Any item not implementing
                    // IRadialButtonBaseViewModel makes the set throw, while an empty source is
                    // accepted.
                    if (enumerable.Cast<object>()
                        .Any(i => !(i is IRadialButtonBaseViewModel)))
                    {
                        // throw exception
                        throw new InvalidOperationException(
                            "ItemSource of an MelmedexRadialPopupOptionsControl only supports items that implement IRadialButtonBaseViewModel");
                    }
                }
            }

            return value;
        }

        /// <summary>This method is invoked whenever the effective value of a property changes.</summary>
        /// <param name="e">
        /// A <see cref="T:System.Windows.DependencyPropertyChangedEventArgs" /> object that contains information about the
        /// property that changed value,
        /// and both its old and new values.
        /// </param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == SelectedItemProperty)
            {
                if (SelectedItem is IRadialFlyoutButtonViewModel vm)
                {
                    // Binds FlyoutStaysOpen to the StaysOpen of the selected view model itself. A
                    // new binding replaces the one made for an earlier selection.
                    SetBinding(FlyoutStaysOpenProperty, new Binding(nameof(vm.StaysOpen)) {Source = SelectedItem});
                }
                else
                {
                    // For a selection that is not a flyout button, or none, the binding is removed
                    // rather than left on the previous item.
                    BindingOperations.ClearBinding(this, FlyoutStaysOpenProperty);
                }
            }

            // Called last, so base logic reacting to the selection already sees the updated
            // FlyoutStaysOpen.
            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Override this method to map <see cref="MelmedexRadialFlyoutList"/> to 
        /// <see cref="MelmedexRadialFlyoutListOptionsControlItem"/>.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Wraps each item in this container type so its own default style applies.
            return new MelmedexRadialFlyoutListOptionsControlItem();
        }

        /// <summary>
        /// Is method is invoked every time an item in <see cref="ItemsControl.ItemsSource"/> is added.
        /// In the Framework, call <see cref="GetContainerForItemOverride"/> by default and this 
        /// method will return true for is (<see cref="MelmedexRadialFlyoutListOptionsControlItem"/>.)
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is MelmedexRadialFlyoutListOptionsControlItem;
        }
    }
}
