using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.Controls.Primitives;
using Melmedex.Toolkit.Wpf.Controls.Radial;
using Melmedex.Toolkit.Wpf.Guides.Overlay;

namespace Melmedex.Toolkit.Wpf.Styles.ResourceKeys
{
    /// <summary>
    /// A class containing <see cref="FontFamily"/> ComponentResourceKeys that can be used with WPF's DynamicResourceExtension, such as TemplateBinding and DynamicResource.
    /// These static keys are available to override within a resource dictionary by setting a new value with the same key specified here.
    /// </summary>
    [AssociatedValue(typeof(FontFamily))]
    public static class FontFamilyKeys
    {
        /// <summary>
        /// A resource key which is used to store the <see cref="FontFamily"/> for the <see cref="MelmedexWindow"/>, <see cref="MelmedexUserControl"/>, <see cref="MelmedexButton"/>, <see cref="MelmedexRadialButton"/>,
        /// <see cref="MelmedexRadialHbracket"/>, <see cref="MelmedexRadialVbracket"/>, <see cref="MelmedexTextBox"/>, <see cref="MelmedexComboBox"/> and <see cref="MelmedexTabItem"/> controls.
        /// </summary>
        /// <remarks>
        /// This key can be used to set the global font for the Melmedex Toolkit for WPF.
        /// </remarks>
        [AssociatedControls(typeof(MelmedexButton),
            typeof(MelmedexRadialButton),
            typeof(MelmedexTabItem))]
        public static readonly ComponentResourceKey GlobalFontKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(GlobalFontKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontFamily"/> for the <see cref="MelmedexWindow"/> TitleBar control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexWindow))]
        public static readonly ComponentResourceKey TitleFontKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(TitleFontKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontFamily"/> for the <see cref="MelmedexWindow"/> TitleBar control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexWindow))]
        public static readonly ComponentResourceKey TitleBarFontKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(TitleBarFontKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontFamily"/> for the <see cref="MelmedexRibbonGroup"/>, <see cref="MelmedexExpander"/>, <see cref="MelmedexToolTipLayout"/>, and <see cref="MelmedexWindow"/> Heading control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRibbonGroup),
            typeof(MelmedexExpander),
            typeof(MelmedexToolTipLayout))]
        public static readonly ComponentResourceKey HeadingFontKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(HeadingFontKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontFamily"/> for the <see cref="MelmedexRibbonGroup"/>, <see cref="MelmedexExpander"/>, <see cref="MelmedexToolTipLayout"/>, and <see cref="MelmedexWindow"/> Caption control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRibbonGroup),
            typeof(MelmedexExpander),
            typeof(MelmedexToolTipLayout))]
        public static readonly ComponentResourceKey CaptionFontKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(CaptionFontKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontFamily"/> for the text value for the <see cref="MelmedexTextBox"/>, <see cref="MelmedexComboBox"/> controls.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTextBox), typeof(MelmedexComboBox))]
        public static readonly ComponentResourceKey InputFontKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(InputFontKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontFamily"/> for the <see cref="MelmedexControlGuideText"/> control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexControlGuideText))]
        public static readonly ComponentResourceKey ControlGuideTextFontKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(ControlGuideTextFontKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontFamily"/> for the <see cref="MelmedexControlGuideCaption"/> control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexControlGuideCaption))]
        public static readonly ComponentResourceKey ControlGuideCaptionFontKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(ControlGuideCaptionFontKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontFamily"/> for the text value for the <see cref="MelmedexButton"/>, <see cref="MelmedexDropdownButton"/>, <see cref="MelmedexDropdownSlider"/>,
        /// <see cref="MelmedexThreeStateButton"/> or <see cref="MelmedexSplitButton"/> controls.
        /// </summary>
        [AssociatedControls(typeof(MelmedexButton),
            typeof(MelmedexDropdownButton),
            typeof(MelmedexDropdownSlider),
            typeof(MelmedexThreeStateButton),
            typeof(MelmedexSplitButton))]
        public static readonly ComponentResourceKey ButtonEmphasisFontKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(ButtonEmphasisFontKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontFamily"/> for the text value for the <see cref="MelmedexMenuItem"/> and
        /// <see cref="MelmedexContextMenu"/> controls.
        /// </summary>
        [AssociatedControls(typeof(MelmedexContextMenu),
            typeof(MelmedexMenuItem))]
        public static readonly ComponentResourceKey MenuItemEmphasisFontKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MenuItemEmphasisFontKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontFamily"/> for the <see cref="MelmedexExpander"/> default font key.
        /// </summary>
        [AssociatedControls(typeof(MelmedexExpander))]
        public static readonly ComponentResourceKey ExpanderDefaultFontKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(ExpanderDefaultFontKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontFamily"/> for the <see cref="MelmedexTextBlock"/> active status control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTextBlock))]
        public static readonly ComponentResourceKey ActiveFontKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(ActiveFontKey));

        /// <summary>
        /// A resource key which is used to store the <see cref="FontFamily"/> for the execution Initials associated with the <see cref="MelmedexUser"/> object control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexUser), typeof(MelmedexReviewer))]
        public static readonly ComponentResourceKey InitialsFontKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(InitialsFontKey));
    }
}
