using System.Windows;
using System.Windows.Controls;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.Controls.Primitives;
using Melmedex.Toolkit.Wpf.Controls.Radial;

namespace Melmedex.Toolkit.Wpf.Styles.ResourceKeys
{
    /// <summary>
    /// A class containing <see cref="FontCapitals"/> ComponentResourceKeys that can be used with WPF's DynamicResourceExtension, such as TemplateBinding and DynamicResource.
    /// These static keys are available to override within a resource dictionary by setting a new value with the same key specified here.
    /// </summary>
    [AssociatedValue(typeof(FontCapitals))]
    public static class FontCapitalsKeys
    {
        /// <summary>
        /// A resource key which is used to store the <see cref="FontCapitals"/> for the <see cref="MelmedexWindow"/>, <see cref="MelmedexUserControl"/>, <see cref="MelmedexButton"/>, <see cref="MelmedexRadialButton"/>,
        /// <see cref="MelmedexRadialHbracket"/>, <see cref="MelmedexRadialVbracket"/>, <see cref="MelmedexTextBox"/>, <see cref="MelmedexComboBox"/> and <see cref="MelmedexTabItem"/> controls.
        /// </summary>
        /// <remarks>
        /// This key can be used to set the global font for the Melmedex Toolkit for WPF.
        /// </remarks>
        [AssociatedControls(typeof(MelmedexButton),
            typeof(MelmedexRadialButton),
            typeof(MelmedexTabItem))]
        public static readonly ComponentResourceKey GlobalFontCapitalsKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(GlobalFontCapitalsKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontCapitals"/> for the <see cref="MelmedexWindow"/> TitleBar control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexWindow))]
        public static readonly ComponentResourceKey TitleFontCapitalsKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(TitleFontCapitalsKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontCapitals"/> for the <see cref="MelmedexRibbonGroup"/>, <see cref="MelmedexExpander"/>, <see cref="MelmedexToolTipLayout"/>, and <see cref="MelmedexWindow"/> Heading control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRibbonGroup),
            typeof(MelmedexExpander),
            typeof(MelmedexToolTipLayout),
            typeof(MelmedexWindow))]
        public static readonly ComponentResourceKey HeadingFontCapitalsKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(HeadingFontCapitalsKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontCapitals"/> for the <see cref="MelmedexRibbonGroup"/>, <see cref="MelmedexExpander"/>, <see cref="MelmedexToolTipLayout"/>, and <see cref="MelmedexWindow"/> Caption control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRibbonGroup),
            typeof(MelmedexExpander),
            typeof(MelmedexToolTipLayout),
            typeof(MelmedexWindow))]
        public static readonly ComponentResourceKey CaptionFontCapitalsKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(CaptionFontCapitalsKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontCapitals"/> for the text value for the <see cref="MelmedexTextBox"/>, <see cref="MelmedexComboBox"/> controls.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTextBox), typeof(MelmedexComboBox))]
        public static readonly ComponentResourceKey InputFontCapitalsKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(InputFontCapitalsKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontCapitals"/> for the text value for the <see cref="MelmedexButton"/>, <see cref="MelmedexDropdownButton"/>, <see cref="MelmedexDropdownSlider"/>,
        /// <see cref="MelmedexThreeStateButton"/> or <see cref="MelmedexSplitButton"/> controls.
        /// </summary>
        [AssociatedControls(typeof(MelmedexButton),
            typeof(MelmedexDropdownButton),
            typeof(MelmedexDropdownSlider),
            typeof(MelmedexThreeStateButton),
            typeof(MelmedexSplitButton))]
        public static readonly ComponentResourceKey ButtonEmphasisFontCapitalsKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(ButtonEmphasisFontCapitalsKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontCapitals"/> for the text value for the <see cref="MelmedexMenuItem"/> and
        /// <see cref="MelmedexContextMenu"/> controls.
        /// </summary>
        [AssociatedControls(typeof(MelmedexContextMenu),
            typeof(MelmedexMenuItem))]
        public static readonly ComponentResourceKey MenuItemEmphasisFontCapitalsKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MenuItemEmphasisFontCapitalsKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontCapitals"/> for the <see cref="MelmedexMenuItem"/> InputGestureText.
        /// </summary>
        [AssociatedControls(typeof(MelmedexMenuItem))]
        public static readonly ComponentResourceKey MenuItemInputGestureTextFontCapitalsKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MenuItemInputGestureTextFontCapitalsKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontCapitals"/> for the <see cref="MelmedexTextBlock"/> active status control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTextBlock))]
        public static readonly ComponentResourceKey ActiveFontCapitalsKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(ActiveFontCapitalsKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontCapitals"/> for the execution Initials associated with the <see cref="MelmedexUser"/> object control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexUser), typeof(MelmedexReviewer))]
        public static readonly ComponentResourceKey InitialsFontCapitalsKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(InitialsFontCapitalsKey));
    }
}
