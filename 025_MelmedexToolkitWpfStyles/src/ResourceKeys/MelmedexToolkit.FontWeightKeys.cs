using System.Windows;
using System.Windows.Controls;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.Controls.Primitives;
using Melmedex.Toolkit.Wpf.Controls.Radial;
using Melmedex.Toolkit.Wpf.Guides.Inlines;

namespace Melmedex.Toolkit.Wpf.Styles.ResourceKeys
{
    /// <summary>
    /// A class containing <see cref="FontWeight"/> ComponentResourceKeys that can be used with WPF's DynamicResourceExtension, such as TemplateBinding and DynamicResource.
    /// These static keys are available to override within a resource dictionary by setting a new value with the same key specified here.
    /// </summary>
    [AssociatedValue(typeof(FontWeight))]
    public static class FontWeightKeys
    {
        /// <summary>
        /// A resource key which is used to store the <see cref="FontWeight"/> for the <see cref="MelmedexWindow"/>, <see cref="MelmedexUserControl"/>, <see cref="MelmedexButton"/>, <see cref="MelmedexRadialButton"/>,
        /// <see cref="MelmedexRadialHbracket"/>, <see cref="MelmedexRadialVbracket"/>, <see cref="MelmedexTextBox"/>, <see cref="MelmedexComboBox"/> and <see cref="MelmedexTabItem"/> controls.
        /// </summary>
        /// <remarks>
        /// This key can be used to set the global font for the Melmedex Toolkit for WPF.
        /// </remarks>
        public static readonly ComponentResourceKey DefaultFontWeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(DefaultFontWeightKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontWeight"/> for the <see cref="MelmedexWindow"/> TitleBar control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexWindow))]
        public static readonly ComponentResourceKey TitleFontWeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(TitleFontWeightKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontWeight"/> for the <see cref="MelmedexRibbonGroup"/>, <see cref="MelmedexExpander"/>, <see cref="MelmedexToolTipLayout"/>, and <see cref="MelmedexWindow"/> Heading control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRibbonGroup),
            typeof(MelmedexExpander),
            typeof(MelmedexToolTipLayout),
            typeof(MelmedexWindow))]
        public static readonly ComponentResourceKey HeadingFontWeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(HeadingFontWeightKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontWeight"/> for the <see cref="MelmedexRibbonGroup"/>, <see cref="MelmedexExpander"/>, <see cref="MelmedexToolTipLayout"/>, and <see cref="MelmedexWindow"/> Caption control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRibbonGroup),
            typeof(MelmedexExpander),
            typeof(MelmedexToolTipLayout),
            typeof(MelmedexWindow))]
        public static readonly ComponentResourceKey CaptionFontWeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(CaptionFontWeightKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontWeight"/> for the text value for the <see cref="MelmedexButton"/>, <see cref="MelmedexDropdownButton"/>, <see cref="MelmedexDropdownSlider"/>,
        /// <see cref="MelmedexThreeStateButton"/> or <see cref="MelmedexSplitButton"/> controls.
        /// </summary>
        [AssociatedControls(typeof(MelmedexButton),
            typeof(MelmedexDropdownButton),
            typeof(MelmedexDropdownSlider),
            typeof(MelmedexThreeStateButton),
            typeof(MelmedexSplitButton))]
        public static readonly ComponentResourceKey ButtonEmphasisFontWeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(ButtonEmphasisFontWeightKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontWeight"/> for the text value for the <see cref="MelmedexMenuItem"/> and
        /// <see cref="MelmedexContextMenu"/> controls.
        /// </summary>
        [AssociatedControls(typeof(MelmedexContextMenu),
            typeof(MelmedexMenuItem))]
        public static readonly ComponentResourceKey MenuItemEmphasisFontWeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MenuItemEmphasisFontWeightKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontWeight"/> for the <see cref="MelmedexControlGuideHeading"/> control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexControlGuideHeading))]
        public static readonly ComponentResourceKey ControlGuideHeadingFontWeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(ControlGuideHeadingFontWeightKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontWeight"/> for the <see cref="MelmedexMenuItem"/> InputGestureText.
        /// </summary>
        [AssociatedControls(typeof(MelmedexMenuItem))]
        public static readonly ComponentResourceKey MenuItemInputGestureTextFontWeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MenuItemInputGestureTextFontWeightKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontWeight"/> for the <see cref="MelmedexTextBlock"/> active status control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTextBlock))]
        public static readonly ComponentResourceKey ActiveFontWeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(ActiveFontWeightKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontWeight"/> for the execution Initials associated with the <see cref="MelmedexUser"/> object control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTextBlock))]
        public static readonly ComponentResourceKey InitialsFontWeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(InitialsFontWeightKey));
    }
}
