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
    /// The <see cref="MelmedexRadialPopupLayoutOptionsControl"/> is a derivative of the <see cref="MelmedexRadialPopupLayout"/>
    /// with added predefined styles and easy MVVM binding.
    /// </summary>
    public class MelmedexRadialPopupLayoutOptionsControl : MelmedexRadialPopupLayout
    {
        /// <summary>
        /// Executes once for the type, before any instance is built, so all instances get the
        /// metadata below.
        /// </summary>
        static MelmedexRadialPopupLayoutOptionsControl()
        {
            // Uses this type as the default style key, so its own theme style replaces the base
            // control's.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MelmedexRadialPopupLayoutOptionsControl),
                new FrameworkPropertyMetadata(typeof(MelmedexRadialPopupLayoutOptionsControl)));

            // Attaches a coerce step to ItemsSource for this type only. It runs on each set of the
            // property, not on later changes inside the same collection.
            ItemsSourceProperty.OverrideMetadata(
                typeof(MelmedexRadialPopupLayoutOptionsControl),
                new FrameworkPropertyMetadata(
                    default(IEnumerable), null, ItemsSourcePropertyCoerceValue));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexRadialPopupLayoutOptionsControl"/> class.
        /// </summary>
        public MelmedexRadialPopupLayoutOptionsControl()
        {
            // Use centralized data templates
            ItemTemplate = DataTemplates.Instance.Find(typeof(IRadialButtonBaseViewModel));
        }

        /// <summary>
        /// Validates the <see cref="System.Windows.Controls.ItemsControl.ItemsSource"/> for this
        /// <see cref="MelmedexRadialPopupLayoutOptionsControl"/> instance can only implement
        /// <see cref="IRadialButtonBaseViewModel"/>
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="value">The provided value.</param>
        /// <returns>The value.</returns>
        /// <exception cref="InvalidOperationException"></exception>
        private static object ItemsSourcePropertyCoerceValue(DependencyObject d, object value)
        {
            // A null source is passed through with no check.
            if (value != null)
            {
                if (value is IEnumerable enumerable)
                {
                    // Checks every item in the source. A single item without
                    // IRadialButtonBaseViewModel makes the set throw, and an empty source is
                    // allowed.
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
                    // The binding source is the selected view model, so FlyoutStaysOpen tracks its
                    // StaysOpen. This binding replaces any earlier one.
                    SetBinding(FlyoutStaysOpenProperty, new Binding(nameof(vm.StaysOpen)) {Source = SelectedItem});
                }
                else
                {
                    // When the selection is not a flyout button, the binding is dropped so the
                    // previous item's StaysOpen no longer drives FlyoutStaysOpen.
                    BindingOperations.ClearBinding(this, FlyoutStaysOpenProperty);
                }
            }

            // Comes after the binding change, so base handling of the new selection sees the
            // current FlyoutStaysOpen.
            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Override this method to map <see cref="MelmedexRadialPopupLayout"/> to 
        /// <see cref="MelmedexRadialPopupLayoutOptionsControlItem"/>.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Every generated container is this styled item type.
            return new MelmedexRadialPopupLayoutOptionsControlItem();
        }

        /// <summary>
        /// Is method is invoked every time an item in <see cref="ItemsControl.ItemsSource"/> is added.
        /// In the Framework, call <see cref="GetContainerForItemOverride"/> by default and this 
        /// method will return true for is (<see cref="MelmedexRadialPopupLayoutOptionsControlItem"/>.)
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is MelmedexRadialPopupLayoutOptionsControlItem;
        }
    }
}
