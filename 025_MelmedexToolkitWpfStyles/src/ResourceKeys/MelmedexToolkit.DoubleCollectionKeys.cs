using System.Windows;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.Controls.DropSite;
using Melmedex.Toolkit.Wpf.Controls.Geometry;

namespace Melmedex.Toolkit.Wpf.Styles.ResourceKeys
{
    /// <summary>
    /// A class containing <see cref="DoubleCollection"/> ComponentResourceKeys that can be used with WPF's DynamicResourceExtension, such as TemplateBinding and DynamicResource.
    /// These static keys are available to override within a resource dictionary by setting a new value with the same key specified here.
    /// </summary>
    [AssociatedValue(typeof(DoubleCollection))]
    public static class DoubleCollectionKeys
    {
        /// <summary>
        /// A resource key which is used to store a <see cref="DoubleCollection"/> to be used as the dash readout for the text input underline control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTextBox), typeof(MelmedexNumericTextBox), typeof(MelmedexComboBox), typeof(MelmedexNumericComboBox), typeof(MelmedexFilterBox))]
        public static readonly ComponentResourceKey InputUnderlineDashStyleKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(InputUnderlineDashStyleKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="DoubleCollection"/> to be used as the dash readout for the focus frame.
        /// </summary>
        [AssociatedControls(typeof(MelmedexFocusFrame))]
        public static readonly ComponentResourceKey FocusFrameDashStyleKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(FocusFrameDashStyleKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="DoubleCollection"/> to be used as the dash readout for the topic container control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTopicContainer))]
        public static readonly ComponentResourceKey TopicContainerBracketDashStyleKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(TopicContainerBracketDashStyleKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="DoubleCollection"/> to be used as the dash readout for the drop site item control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDropSiteItem))]
        public static readonly ComponentResourceKey DropSiteItemBorderDashStyleKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(DropSiteItemBorderDashStyleKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="DoubleCollection"/> to be used as the dash readout for the line control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLine))]
        public static readonly ComponentResourceKey LineDashedDashStyleKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(LineDashedDashStyleKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="DoubleCollection"/> to be used as the dash readout for the line control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLine))]
        public static readonly ComponentResourceKey LineDottedDashStyleKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(LineDottedDashStyleKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="DoubleCollection"/> to be used as the dash readout for the line control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLine))]
        public static readonly ComponentResourceKey LineLongDashDottedDashStyleKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(LineLongDashDottedDashStyleKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="DoubleCollection"/> to be used as the dash readout for the line control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLine))]
        public static readonly ComponentResourceKey LineLongDashDoubleDottedDashStyleKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(LineLongDashDoubleDottedDashStyleKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="DoubleCollection"/> to be used as the dash readout for the line control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLine))]
        public static readonly ComponentResourceKey LineLongDashDefaultDashStyleKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(LineLongDashDefaultDashStyleKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="DoubleCollection"/> to be used as the dash readout for the line control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLine))]
        public static readonly ComponentResourceKey LineLongDashDoubleDefaultDashStyleKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(LineLongDashDoubleDefaultDashStyleKey));
    }
}
