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
    /// The <see cref="MelmedexRadialCornerOptionsControl"/> is a derivative of the <see cref="MelmedexRadialCorner"/>
    /// with added predefined styles and easy MVVM binding.
    /// </summary>
    public class MelmedexRadialCornerOptionsControl : MelmedexRadialCorner
    {
        /// <summary>
        /// Runs once for the type, before any instance exists, so every instance sees the
        /// overridden metadata below.
        /// </summary>
        static MelmedexRadialCornerOptionsControl()
        {
            // Points the default style key at this type so the theme style declared for it is used
            // instead of the base control's style.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MelmedexRadialCornerOptionsControl),
                new FrameworkPropertyMetadata(typeof(MelmedexRadialCornerOptionsControl)));

            // Adds a coerce step to ItemsSource for this type only. It runs each time the property
            // is set, not when items are later added to the same collection.
            ItemsSourceProperty.OverrideMetadata(
                typeof(MelmedexRadialCornerOptionsControl),
                new FrameworkPropertyMetadata(
                    default(IEnumerable), null, ItemsSourcePropertyCoerceValue));
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexRadialCornerOptionsControl"/> class.
        /// </summary>
        public MelmedexRadialCornerOptionsControl()
        {
            // Use centralized data templates
            ItemTemplate = DataTemplates.Instance.Find(typeof(IRadialButtonBaseViewModel));
        }

        /// <summary>
        /// Validates the <see cref="System.Windows.Controls.ItemsControl.ItemsSource"/> for this <see cref="MelmedexRadialCornerOptionsControl"/>
        /// instance can only implement <see cref="IRadialButtonBaseViewModel"/>
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="value">The provided value.</param>
        /// <returns>The value.</returns>
        /// <exception cref="InvalidOperationException"></exception>
        private static object ItemsSourcePropertyCoerceValue(DependencyObject d, object value)
        {
            // A null source clears the items and skips the check.
            if (value != null)
            {
                if (value is IEnumerable enumerable)
                {
                    // Walks the whole source. One item lacking IRadialButtonBaseViewModel rejects
                    // the set with an exception, and an empty source passes.
                    if (enumerable.Cast<object>()
                        .Any(i => !(i is IRadialButtonBaseViewModel)))
                    {
                        // throw exception
                        throw new InvalidOperationException(
                            "ItemSource of an MelmedexRadialCornerOptionsControl only supports items that implement IRadialButtonBaseViewModel");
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
                    // The selected view model is the binding source, so FlyoutStaysOpen follows
                    // its StaysOpen. Setting the binding replaces any binding left from the
                    // previous selection.
                    SetBinding(FlyoutStaysOpenProperty, new Binding(nameof(vm.StaysOpen)) {Source = SelectedItem});
                }
                else
                {
                    // Any other selection removes the binding, so FlyoutStaysOpen falls back to
                    // its non-local value instead of keeping the last item's.
                    BindingOperations.ClearBinding(this, FlyoutStaysOpenProperty);
                }
            }

            // Runs after the binding is updated, so base handling of the selection change already
            // sees the new FlyoutStaysOpen value.
            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Override this method to map <see cref="MelmedexRadialCorner"/> to 
        /// <see cref="MelmedexRadialFlyoutListOptionsControlItem"/>.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Every generated container is of this styled item type.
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
