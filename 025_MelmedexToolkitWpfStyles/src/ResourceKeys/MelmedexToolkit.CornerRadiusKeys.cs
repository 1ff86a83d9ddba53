using System.Windows;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.Controls.Radial;

namespace Melmedex.Toolkit.Wpf.Styles.ResourceKeys
{
    /// <summary>
    /// A class containing <see cref="CornerRadius"/> ComponentResourceKeys that can be used with WPF's DynamicResourceExtension, such as TemplateBinding and DynamicResource.
    /// These static keys are available to override within a resource dictionary by setting a new value with the same key specified here.
    /// </summary>
    [AssociatedValue(typeof(CornerRadius))]
    public static class CornerRadiusKeys
    {
        /// <summary>
        /// A resource key which is used to store a <see cref="CornerRadius"/> for the button control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexButton))]
        public static readonly ComponentResourceKey ButtonCornerRadiusKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(ButtonCornerRadiusKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="CornerRadius"/> for the tool tip control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexToolTipLayout))]
        public static readonly ComponentResourceKey ToolTipCornerRadiusKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(ToolTipCornerRadiusKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="CornerRadius"/> for the combobox control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTextBox), typeof(MelmedexNumericTextBox), typeof(MelmedexComboBox))]
        public static readonly ComponentResourceKey InputCornerRadiusKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(InputCornerRadiusKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="CornerRadius"/> for the scrollbar thumb control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexScrollBar))]
        public static readonly ComponentResourceKey ScrollBarThumbCornerRadiusKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(ScrollBarThumbCornerRadiusKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="CornerRadius"/> for the flyout layout control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexFlyoutLayout), typeof(MelmedexRadialFlyout))]
        public static readonly ComponentResourceKey FlyoutCornerRadiusKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(FlyoutCornerRadiusKey));
    }
}
