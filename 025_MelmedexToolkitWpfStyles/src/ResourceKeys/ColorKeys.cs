using System.Windows;
using System.Windows.Media;

using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.Controls.Progress;
using Melmedex.Toolkit.Wpf.Controls.Radial;
using Melmedex.Toolkit.Wpf.Controls.Tree;
using Melmedex.Toolkit.Wpf.Effects;
using Melmedex.Toolkit.Wpf.Guides;
using Melmedex.Toolkit.Wpf.Images;

namespace Melmedex.Toolkit.Wpf.Styles.ResourceKeys
{
    /// <summary>
    /// Static class of Color theme resource keys.
    /// </summary>
    [AssociatedValue(typeof(Color))]
    public static class ColorKeys
    {
        /// <summary>
        /// Gets the primary theme color key.
        /// </summary>
        /// <value>Primary theme color resource key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexNumericTextBox"/>
        /// - <see cref="MelmedexControlPanel"/>.
        ///
        /// Used for background color in normal state.
        /// Used for tick color in normal state.
        /// Used for highlight on mouse over.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey PrimaryThemeColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "PrimaryThemeColorKey");

        /// <summary>
        /// Gets the theme foreground color key.
        /// </summary>
        /// <value>Theme foreground color resource key.</value>
        /// <remarks>
        /// Used for divider line in normal state.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ThemeForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ThemeForegroundColorKey");

        /// <summary>
        /// Gets the theme foreground subdued color key.
        /// </summary>
        /// <value>Theme foreground subdued color resource key.</value>
        /// <remarks>
        /// Used for spin control treatment in normal state.
        /// Used for max or min value with value label with shape/line.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ThemeForegroundSubduedColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ThemeForegroundSubduedColorKey");

        /// <summary>
        /// Gets the scene background color key.
        /// </summary>
        /// <value>Scene background color resource key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexMultiselect"/> background color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey SceneBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "SceneBackgroundColorKey");

        /// <summary>
        /// Gets the caption foreground color key.
        /// </summary>
        /// <value>Caption foreground color resource key.</value>
        /// <remarks>
        /// Used for collapsed color of caption bar.
        /// Used for numeric labels with multiple tick.
        /// Used for ruler text.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey CaptionForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "CaptionForegroundColorKey");

        /// <summary>
        /// Gets the expander expanded background color key.
        /// </summary>
        /// <value> The expander expanded background color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexExpander"/> and <see cref="MelmedexExpander"/> drop down portion
        ///  background colors.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ExpanderExpandedBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ExpanderExpandedBackgroundColorKey");

        /// <summary>
        /// Gets the expander default background color key.
        /// </summary>
        /// <value> Expander default background color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexExpander"/> Header background color.
        /// Used for <see cref="MelmedexExpander"/> Header background color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ExpanderDefaultBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ExpanderDefaultBackgroundColorKey");

        /// <summary>
        /// Gets the expander expanded border color key.
        /// </summary>
        /// <value> Expander expanded border color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexExpander"/> Header Border color.
        /// Used for <see cref="MelmedexExpander"/> Header Border color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ExpanderExpandedBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ExpanderExpandedBorderColorKey");

        /// <summary>
        /// Gets the expander selected expanded border color key.
        /// </summary>
        /// <value> Expander selected expanded border color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexExpander"/> expanded header border color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ExpanderSelectedExpandedBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ExpanderSelectedExpandedBorderColorKey");

        /// <summary>
        /// Gets the expander mouse over selected expanded border color key.
        /// </summary>
        /// <value> Expander mouse over selected expanded border color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexExpander"/> expanded header border color, when a mouse
        /// over is called out.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ExpanderMouseOverSelectedExpandedBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ExpanderMouseOverSelectedExpandedBorderColorKey");

        /// <summary>
        /// Gets the expander header italicized header foreground color key.
        /// </summary>
        /// <value> Expander header italicized header foreground color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexExpander"/> italicized header.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ExpanderHeaderItalicizedHeaderForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ExpanderHeaderItalicizedHeaderForegroundColorKey");

        /// <summary>
        /// Gets the expander header italicized content foreground color key.
        /// </summary>
        /// <value> Expander header italicized content foreground color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexExpander"/> italicized content.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ExpanderHeaderItalicizedContentForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ExpanderHeaderItalicizedContentForegroundColorKey");

        /// <summary>
        /// Gets the expander header italicized non emphasis foreground color key.
        /// </summary>
        /// <value> Expander header italicized non emphasis foreground color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexExpander"/> italicized header non emphasized foreground color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ExpanderHeaderItalicizedNonEmphasisForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ExpanderHeaderItalicizedNonEmphasisForegroundColorKey");

        /// <summary>
        /// Gets the expander header italicized non emphasis background color key.
        /// </summary>
        /// <value> Expander header italicized non emphasis background color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexExpander"/> italicized header non emphasized background color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ExpanderHeaderItalicizedNonEmphasisBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ExpanderHeaderItalicizedNonEmphasisBackgroundColorKey");

        /// <summary>
        /// Gets the expander header italicized non emphasis mouse over foreground color key.
        /// </summary>
        /// <value> Expander italicized non emphasis mouse over foreground color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexExpander"/> italicized header non emphasized mouse over
        ///  foreground color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ExpanderHeaderItalicizedNonEmphasisMouseoverForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ExpanderHeaderItalicizedNonEmphasisMouseoverForegroundColorKey");

        /// <summary>
        /// Gets the accent checked color key.
        /// </summary>
        /// <value> Accent checked color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexRadioButton"/> and <see cref="MelmedexToggleButton"/> background
        /// color when the <see cref="MelmedexRadioButton"/> and <see cref="MelmedexToggleButton"/> is
        /// checked.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey AccentCheckedColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "AccentCheckedColorKey");

        /// <summary>
        /// Gets the accent disabled color key.
        /// </summary>
        /// <value>Accent disabled color key.</value>
        /// <remarks>
        /// Used for background color on disabled state.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey AccentDisabledColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "AccentDisabledColorKey");

        /// <summary>
        /// Gets the accent mouse over color key.
        /// </summary>
        /// <value>Accent mouse over color key.</value>
        /// <remarks>
        /// Used for feedback color on mouse over.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey AccentMouseOverColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "AccentMouseOverColorKey");

        /// <summary>
        /// Gets the accent pressed color key.
        /// </summary>
        /// <value>Accent pressed color key.</value>
        /// <remarks>
        /// Used for feedback color on pressed state.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey AccentPressedColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "AccentPressedColorKey");

        /// <summary>
        /// Gets the primary checked color key.
        /// </summary>
        /// <value>Primary checked color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexRadioButton"/> and <see cref="MelmedexToggleButton"/> background color
        /// when checked.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey PrimaryCheckedColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "PrimaryCheckedColorKey");

        /// <summary>
        /// Gets the primary disabled color key.
        /// </summary>
        /// <value>Primary disabled color key.</value>
        /// <remarks>
        /// Used for background color on disabled state.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey PrimaryDisabledColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "PrimaryDisabledColorKey");

        /// <summary>
        /// Gets the primary read only color key.
        /// </summary>
        /// <value>Primary read only color key.</value>
        /// <remarks>
        /// Used for background color on read only state.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey PrimaryReadOnlyColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "PrimaryReadOnlyColorKey");

        /// <summary>
        /// Gets the primary mouse over color key.
        /// </summary>
        /// <value>Primary mouse over color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexSpinControl"/> foreground color.
        /// Used for feedback color on mouse over.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey PrimaryMouseOverColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "PrimaryMouseOverColorKey");

        /// <summary>
        /// Gets the primary mouse over selected color key.
        /// </summary>
        /// <value>Primary mouse over selected color key.</value>
        /// <remarks>
        /// Used for a spin controls background when the mouse is over the primary 
        /// <see cref="MelmedexSpinControl"/> foreground when the <see cref="MelmedexButton"/> is in
        /// the mouseover state.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey PrimaryMouseOverSelectedColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "PrimaryMouseOverSelectedColorKey");

        /// <summary>
        /// Gets the accent mouse over selected color key.
        /// </summary>
        /// <value>Accent mouse over selected color key.</value>
        /// <remarks>
        /// Used for a spin controls background when the mouse is over the accent 
        /// <see cref="MelmedexSpinControl"/> foreground when the <see cref="MelmedexButton"/> is in
        /// the mouseover state.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey AccentMouseOverSelectedColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "AccentMouseOverSelectedColorKey");

        /// <summary>
        /// Gets the primary pressed color key.
        /// </summary>
        /// <value>Primary pressed color key.</value>
        /// <remarks>
        /// Used for feedback color on pressed state.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey PrimaryPressedColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "PrimaryPressedColorKey");

        /// <summary>
        /// Gets the disabled text color key.
        /// </summary>
        /// <value>Disabled text color key.</value>
        /// <remarks>
        /// Used for disabled text color for text input and general text.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey DisabledTextColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DisabledTextColorKey");

        /// <summary>
        /// Gets the predominant text color key.
        /// </summary>
        /// <value>Predominant text color key.</value>
        /// <remarks>
        /// Used for primary text color for text.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey PredominantTextColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "PredominantTextColorKey");

        /// <summary>
        /// Gets the warning foreground color key.
        /// </summary>
        /// <value>Warning foreground color key.</value>
        /// <remarks>
        /// Used for warning text color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey WarningForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WarningForegroundColorKey");

        /// <summary>
        /// Gets the pass fail foreground color key.
        /// </summary>
        /// <value> The pass fail foreground color key.</value>
        /// <remarks>
        /// Used for pass fail text color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey PassFailForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "PassFailForegroundColorKey");

        /// <summary>
        /// Gets the predominant pressed color key.
        /// </summary>
        /// <value>Predominant pressed color key.</value>
        /// <remarks>
        /// Used for feedback when text is pressed.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey PredominantPressedColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "PredominantPressedColorKey");

        /// <summary>
        /// Gets the on text color key.
        /// </summary>
        /// <value>On text color key.</value>
        /// <remarks>
        /// Used for color when text overlays on an object.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey OnTextColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "OnTextColorKey");

        /// <summary>
        /// Gets the text shadow color key.
        /// </summary>
        /// <value>Text shadow color key.</value>
        /// <remarks>
        /// Used for color when text has a shadow.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey TextShadowColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TextShadowColorKey");

        /// <summary>
        /// Gets the text on toggled on color key.
        /// </summary>
        /// <value>Text on toggled on color key.</value>
        /// <remarks>
        /// Used for text color when toggled on.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ToggledOnTextColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ToggledOnTextColorKey");

        /// <summary>
        /// Gets the ribbon background color key.
        /// </summary>
        /// <value>Ribbon background color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexRibbon"/> background color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey RibbonBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "RibbonBackgroundColorKey");

        /// <summary>
        /// Gets the ribbon foreground color key.
        /// </summary>
        /// <value> Ribbon foreground color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexRibbon"/> foreground color.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexRibbon) })]
        public static readonly ComponentResourceKey RibbonForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "RibbonForegroundColorKey");

        /// <summary>
        /// Gets the ribbon group separator color key.
        /// </summary>
        /// <value> Ribbon group separator color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexRibbon"/> separator color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey RibbonGroupSeparatorColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "RibbonGroupSeparatorColorKey");

        /// <summary>
        /// Gets the comment color key.
        /// </summary>
        /// <value> Comment color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexComment"/>, <see cref="MelmedexThread"/> and <see cref="MelmedexTreeNode"/>  colors.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexComment), typeof(MelmedexThread), typeof(MelmedexTreeNode) })]
        public static readonly ComponentResourceKey CommentColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "CommentColorKey");

        /// <summary>
        /// Gets the separator color key.
        /// </summary>
        /// <value> The separator color key.</value>
        /// <remarks>
        /// Used for general application separation color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey SeparatorColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "SeparatorColorKey");

        /// <summary>
        /// Gets the floating panel background color key.
        /// </summary>
        /// <value> The floating panel background color key.</value>
        /// <remarks>
        /// Used for floating panel background color, which floats above the application. This controls
        /// the moving panel with lists inside, or a transparent panel used for selecting colors.
        ///
        /// Used for application floating panels.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey FloatingPanelBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "FloatingPanelBackgroundColorKey");

        /// <summary>
        /// Gets the floating panel background stop color key.
        /// </summary>
        /// <value> The floating panel background stop color key.</value>
        /// <remarks>
        /// Used for floating panel background color, which floats above the application. This controls
        /// the moving panel with lists inside, or a transparent panel used for selecting colors.
        ///
        /// Used for floating gradient panels.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey FloatingPanelBackgroundStopColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "FloatingPanelBackgroundStopColorKey");

        /// <summary>
        /// Gets the floating panel foreground color key.
        /// </summary>
        /// <value> The floating panel foreground color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexButton"/> color for floating panels background.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey FloatingPanelForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "FloatingPanelForegroundColorKey");

        /// <summary>
        /// Gets the floating panel border color key.
        /// </summary>
        /// <value> The floating panel border color key.</value>
        /// <remarks>
        /// Used for floating panel border color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey FloatingPanelBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "FloatingPanelBorderColorKey");

        /// <summary>
        /// Gets the popup border color key.
        /// </summary>
        /// <value> The popup border color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexToolTip"/> and <see cref="MelmedexMenuItem"/> border color of popups.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey PopupBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "PopupBorderColorKey");

        /// <summary>
        /// Gets the popup background color key.
        /// </summary>
        /// <value> The popup background color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexToolTip"/> and <see cref="MelmedexMenuItem"/> background color of popups.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey PopupBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "PopupBackgroundColorKey");

        /// <summary>
        /// Gets the popup foreground color key.
        /// </summary>
        /// <value> The popup foreground color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexToolTip"/> foreground color of popups.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey PopupForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "PopupForegroundColorKey");

        /// <summary>
        /// Gets the input background color key.
        /// </summary>
        /// <value> The input background color key.</value>
        /// <remarks>
        /// Used for text input background color.
        /// Used for combo box background color.
        ///
        /// Associated control(s):
        /// - <see cref="MelmedexTextBox"/>
        /// - <see cref="MelmedexNumericTextBox"/>
        /// - <see cref="MelmedexComboBox"/>.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexTextBox), typeof(MelmedexNumericTextBox), typeof(MelmedexComboBox) })]
        public static readonly ComponentResourceKey InputBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "InputBackgroundColorKey");

        /// <summary>
        /// Gets the input foreground color key.
        /// </summary>
        /// <value> The input foreground color key.</value>
        /// <remarks>
        /// Used for text input foreground text color.
        /// Used for combo box foreground text color.
        ///
        /// Associated control(s):
        /// - <see cref="MelmedexTextBox"/>
        /// - <see cref="MelmedexNumericTextBox"/>
        /// - <see cref="MelmedexComboBox"/>.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexTextBox), typeof(MelmedexNumericTextBox), typeof(MelmedexComboBox) })]
        public static readonly ComponentResourceKey InputForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "InputForegroundColorKey");

        /// <summary>
        /// Gets the input border color key.
        /// </summary>
        /// <value> The input border color key.</value>
        /// <remarks>
        /// Used for text input border color.
        /// Used for combo box border color.
        ///
        /// Associated control(s):
        /// - <see cref="MelmedexTextBox"/>
        /// - <see cref="MelmedexNumericTextBox"/>
        /// - <see cref="MelmedexComboBox"/>.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexTextBox), typeof(MelmedexNumericTextBox), typeof(MelmedexComboBox) })]
        public static readonly ComponentResourceKey InputBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "InputBorderColorKey");

        /// <summary>
        /// Gets the icon primary color key.
        /// </summary>
        /// <value> The input primary color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexImage"/> fill color.
        ///
        /// Associated control(s):
        /// - <see cref="MelmedexImage"/>.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexImage) })]
        public static readonly ComponentResourceKey IconPrimaryColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "IconPrimaryColorKey");

        /// <summary>
        /// Gets the icon primary shadow color key.
        /// </summary>
        /// <value> The icon primary shadow color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexImage"/> shadow color.
        ///
        /// Associated control(s):
        /// - <see cref="MelmedexImage"/>.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexImage) })]
        public static readonly ComponentResourceKey IconPrimaryShadowColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "IconPrimaryShadowColorKey");

        /// <summary>
        /// Gets the icon accent color key.
        /// </summary>
        /// <value> The icon accent color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexImage"/> key color.
        ///
        /// Associated control(s):
        /// - <see cref="MelmedexImage"/>.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexImage) })]
        public static readonly ComponentResourceKey IconAccentColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "IconAccentColorKey");

        /// <summary>
        /// Gets the icon accent shadow color key.
        /// </summary>
        /// <value> The icon accent shadow color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexImage"/> fill color.
        ///
        /// Associated control(s):
        /// - <see cref="MelmedexImage"/>.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexImage) })]
        public static readonly ComponentResourceKey IconAccentShadowColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "IconAccentShadowColorKey");

        /// <summary>
        /// Gets the icon second accent color key.
        /// </summary>
        /// <value> The icon second accent color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexImage"/> second accent color.
        ///
        /// Associated control(s):
        /// - <see cref="MelmedexImage"/>.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexImage) })]
        public static readonly ComponentResourceKey IconSecondAccentColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "IconSecondAccentColorKey");

        /// <summary>
        /// Gets the icon second accent shadow color key.
        /// </summary>
        /// <value> The icon second accent shadow color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexImage"/> shadow second color.
        ///
        /// Associated control(s):
        /// - <see cref="MelmedexImage"/>.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexImage) })]
        public static readonly ComponentResourceKey IconSecondAccentShadowColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "IconSecondAccentShadowColorKey");

        /// <summary>
        /// Gets the icon primary complete color key.
        /// </summary>
        /// <value> The icon primary complete color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexImage"/> primary done color.
        ///
        /// Associated control(s):
        /// - <see cref="MelmedexImage"/>.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexImage) })]
        public static readonly ComponentResourceKey IconPrimaryCompleteColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "IconPrimaryCompleteColorKey");

        /// <summary>
        /// Gets the HUD bracket color key.
        /// </summary>
        /// <value> The HUD bracket color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexHudBracket"/> color.
        ///
        /// Associated control(s):
        /// - <see cref="MelmedexHudBracket"/>.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexHudBracket) })]
        public static readonly ComponentResourceKey HudBracketColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "HudBracketColorKey");

        /// <summary>
        /// Gets the HUD bracket drag treatment shadow color key.
        /// </summary>
        /// <value> The HUD bracket drag treatment shadow color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexHudBracket"/> shadow color.
        ///
        /// Associated control(s):
        /// - <see cref="MelmedexHudBracket"/>.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexHudBracket) })]
        public static readonly ComponentResourceKey HudBracketDragTreatmentShadowColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "HudBracketDragTreatmentShadowColorKey");

        /// <summary>
        /// Gets the split button toggle checked color key.
        /// </summary>
        /// <value> The split button toggle checked color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexSplitButton"/> toggle checked color.
        ///
        /// Associated control(s):
        /// - <see cref="MelmedexSplitButton"/> Toggle.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexSplitButton) })]
        public static readonly ComponentResourceKey SplitButtonToggleCheckedColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "SplitButtonToggleCheckedColorKey");

        /// <summary>
        /// Gets the split button toggle pressed color key.
        /// </summary>
        /// <value> The split button toggle pressed color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexSplitButton"/> toggle pressed state color.
        ///
        /// Associated control(s):
        /// - <see cref="MelmedexSplitButton"/> Toggle.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexSplitButton) })]
        public static readonly ComponentResourceKey SplitButtonTogglePressedColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "SplitButtonTogglePressedColorKey");

        /// <summary>
        /// Gets the split button toggle mouse over color key.
        /// </summary>
        /// <value> The split button toggle mouse over color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexSplitButton"/> toggle mouse over state color.
        ///
        /// Associated control(s):
        /// - <see cref="MelmedexSplitButton"/> Toggle.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexSplitButton) })]
        public static readonly ComponentResourceKey SplitButtonToggleMouseOverColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "SplitButtonToggleMouseOverColorKey");

        /// <summary>
        /// Gets the button foreground color key.
        /// </summary>
        /// <value>The button foreground color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexButton"/>.
        ///
        /// Used for key color.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexButton) })]
        public static readonly ComponentResourceKey ButtonForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ButtonForegroundColorKey");

        /// <summary>
        /// Gets the button treatment outline border color key.
        /// </summary>
        /// <value>The button treatment outline border color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexButton"/>.
        ///
        /// Used for color of <see cref="MelmedexButton"/> border.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexButton) })]
        public static readonly ComponentResourceKey ButtonTreatmentOutlineBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ButtonTreatmentOutlineBorderColorKey");

        /// <summary>
        /// Gets the button treatment outline and background background color key.
        /// </summary>
        /// <value>The button treatment outline and background background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexButton"/>.
        ///
        /// Used for background color of the <see cref="MelmedexButton"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexButton) })]
        public static readonly ComponentResourceKey ButtonTreatmentOutlineAndBkgBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ButtonTreatmentOutlineAndBkgBackgroundColorKey");

        /// <summary>
        /// Gets the button treatment outline and background border color key.
        /// </summary>
        /// <value> The button treatment outline and background border color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexButton"/>.
        ///
        /// Used for <see cref="MelmedexButton"/> border color.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexButton) })]
        public static readonly ComponentResourceKey ButtonTreatmentOutlineAndBkgBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ButtonTreatmentOutlineAndBkgBorderColorKey");

        /// <summary>
        /// Gets the button treatment outline disabled border color key.
        /// </summary>
        /// <value> The button treatment outline disabled border color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexButton"/>.
        ///
        /// Used for color of <see cref="MelmedexButton"/> border.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexButton) })]
        public static readonly ComponentResourceKey ButtonTreatmentOutlineDisabledBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ButtonTreatmentOutlineDisabledBorderColorKey");

        /// <summary>
        /// Gets the button treatment outline and background disabled background color key.
        /// </summary>
        /// <value> The button treatment outline and background disabled background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexButton"/>.
        ///
        /// Used for background color of the <see cref="MelmedexButton"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexButton) })]
        public static readonly ComponentResourceKey ButtonTreatmentOutlineAndBkgDisabledBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ButtonTreatmentOutlineAndBkgDisabledBackgroundColorKey");

        /// <summary>
        /// Gets the button treatment outline and background disabled border color key.
        /// </summary>
        /// <value> The button treatment outline and background disabled border color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexButton"/>.
        ///
        /// Used for <see cref="MelmedexButton"/> border color.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexButton) })]
        public static readonly ComponentResourceKey ButtonTreatmentOutlineAndBkgDisabledBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ButtonTreatmentOutlineAndBkgDisabledBorderColorKey");

        /// <summary>
        /// Gets the emphasis mouseover background color key.
        /// </summary>
        /// <value>The emphasis mouseover background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexButton"/>.
        ///
        /// Used for background color of <see cref="MelmedexButton"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexButton) })]
        public static readonly ComponentResourceKey EmphasisMouseoverBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "EmphasisMouseoverBackgroundColorKey");

        /// <summary>
        /// Gets the button medium warning foreground color key.
        /// </summary>
        /// <value> The button medium warning foreground color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexButton"/>.
        ///
        /// Used for <see cref="MelmedexButton"/> foreground medium warning text.
        ///
        /// This color has been altered to be brighter in order to be seen on a white button
        /// background.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexButton) })]
        public static readonly ComponentResourceKey ButtonMediumWarningForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ButtonMediumWarningForegroundColorKey");

        /// <summary>
        /// Gets the button high warning foreground color key.
        /// </summary>
        /// <value> The button high warning foreground color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexButton"/>.
        ///
        /// Used for <see cref="MelmedexButton"/> foreground high warning text.
        ///
        /// This color has been altered to be brighter in order to be seen on a white button
        /// background.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexButton) })]
        public static readonly ComponentResourceKey ButtonHighWarningForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ButtonHighWarningForegroundColorKey");

        /// <summary>
        /// Gets the window border color key.
        /// </summary>
        /// <value> The window border color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexWindow"/>.
        ///
        /// Used for border color of <see cref="MelmedexWindow"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexWindow) })]
        public static readonly ComponentResourceKey WindowBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WindowBorderColorKey");

        /// <summary>
        /// Gets the window background color key.
        /// </summary>
        /// <value> The window background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexWindow"/>.
        ///
        /// Used for <see cref="MelmedexWindow"/> background color.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexWindow) })]
        public static readonly ComponentResourceKey WindowBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WindowBackgroundColorKey");

        /// <summary>
        /// Gets the window header foreground color key.
        /// </summary>
        /// <value> The window header foreground color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexWindow"/>.
        ///
        /// Used for <see cref="MelmedexWindow"/> header foreground color.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexWindow) })]
        public static readonly ComponentResourceKey WindowHeaderForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WindowHeaderForegroundColorKey");

        /// <summary>
        /// Gets the tooltip foreground color key.
        /// </summary>
        /// <value> The tooltip foreground color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexToolTipLayout"/>.
        ///
        /// Used for color of <see cref="MelmedexToolTipLayout"/> body text.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexToolTipLayout) })]
        public static readonly ComponentResourceKey TooltipForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TooltipForegroundColorKey");

        /// <summary>
        /// Gets the tooltip background color key.
        /// </summary>
        /// <value> The tooltip background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexToolTipLayout"/>.
        ///
        /// Used for background color of <see cref="MelmedexToolTipLayout"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexToolTipLayout) })]
        public static readonly ComponentResourceKey TooltipBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TooltipBackgroundColorKey");

        /// <summary>
        /// Gets the tooltip border color key.
        /// </summary>
        /// <value> The tooltip border color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexToolTipLayout"/>.
        ///
        /// Used for border color <see cref="MelmedexToolTipLayout"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexToolTipLayout) })]
        public static readonly ComponentResourceKey TooltipBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TooltipBorderColorKey");

        /// <summary>
        /// Gets the title bar button background color key.
        /// </summary>
        /// <value> The title bar button background color key.</value>
        /// <remarks>
        /// Used for title bar <see cref="MelmedexButton"/> background color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey TitleBarButtonBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TitleBarButtonBackgroundColorKey");

        /// <summary>
        /// Gets the title bar button enabled foreground color key.
        /// </summary>
        /// <value> The title bar button enabled foreground color key.</value>
        /// <remarks>
        /// Used for enabled foreground color of <see cref="MelmedexButton"/> in the title bar.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey TitleBarButtonEnabledForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TitleBarButtonEnabledForegroundColorKey");

        /// <summary>
        /// Gets the title bar button disabled foreground color key.
        /// </summary>
        /// <value> The title bar button disabled foreground color key.</value>
        /// <remarks>
        /// Used for disabled foreground color of <see cref="MelmedexButton"/> in the title bar.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey TitleBarButtonDisabledForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TitleBarButtonDisabledForegroundColorKey");

        /// <summary>
        /// Gets the title bar button mouse over background color key.
        /// </summary>
        /// <value> The title bar button mouse over background color key.</value>
        /// <remarks>
        /// Used for mouse over state of <see cref="MelmedexButton"/> in the title bar.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey TitleBarButtonMouseOverBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TitleBarButtonMouseOverBackgroundColorKey");

        /// <summary>
        /// Gets the title bar button action border color key.
        /// </summary>
        /// <value> The title bar button action border color key.</value>
        /// <remarks>
        /// Used for action call out border color of <see cref="MelmedexButton"/> in the title bar.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey TitleBarButtonActionBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TitleBarButtonActionBorderColorKey");

        /// <summary>
        /// Gets the title bar button pressed background color key.
        /// </summary>
        /// <value> The title bar button pressed background color key.</value>
        /// <remarks>
        /// Used for pressed state of <see cref="MelmedexButton"/> in the title bar.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey TitleBarButtonPressedBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TitleBarButtonPressedBackgroundColorKey");

        /// <summary>
        /// Gets the title bar button mouse over checked background color key.
        /// </summary>
        /// <value> The title bar button mouse over checked background color key.</value>
        /// <remarks>
        /// Used for checked mouse over background of <see cref="MelmedexButton"/> in the title bar.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey TitleBarButtonMouseOverCheckedBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TitleBarButtonMouseOverCheckedBackgroundColorKey");

        /// <summary>
        /// Gets the menu border color key.
        /// </summary>
        /// <value> The menu border color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexContextMenu"/>.
        ///
        /// Used for <see cref="MelmedexContextMenu"/> border color.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexContextMenu) })]
        public static readonly ComponentResourceKey MenuBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MenuBorderColorKey");

        /// <summary>
        /// Gets the menu background color key.
        /// </summary>
        /// <value> The menu background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexContextMenu"/>.
        ///
        /// Used for <see cref="MelmedexContextMenu"/> background color.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexContextMenu) })]
        public static readonly ComponentResourceKey MenuBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MenuBackgroundColorKey");

        /// <summary>
        /// Gets the menu disabled foreground color key.
        /// </summary>
        /// <value> The menu disabled foreground color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexMenuItem"/>.
        ///
        /// Used for foreground on <see cref="MelmedexMenuItem"/> icon panel when disabled.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexMenuItem) })]
        public static readonly ComponentResourceKey MenuDisabledForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MenuDisabledForegroundColorKey");

        /// <summary>
        /// Gets the menu item highlighted background color key.
        /// </summary>
        /// <value> The menu item highlighted background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexMenuItem"/>.
        ///
        /// Used for icon panel color of <see cref="MelmedexMenuItem"/> when mouse is over the
        /// <see cref="MelmedexMenuItem"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexMenuItem) })]
        public static readonly ComponentResourceKey MenuItemHighlightedBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MenuItemHighlightedBackgroundColorKey");

        /// <summary>
        /// Gets the progress border is working color key.
        /// </summary>
        /// <value> The progress border is working color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexProgressBorder"/>.
        ///
        /// Used for <see cref="MelmedexProgressBorder"/> border when it is working.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexProgressBorder) })]
        public static readonly ComponentResourceKey ProgressBorderIsWorkingColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ProgressBorderIsWorkingColorKey");

        /// <summary>
        /// Gets the progress bar default color key.
        /// </summary>
        /// <value> The progress bar default color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexProgressBar"/>.
        ///
        /// Used for <see cref="MelmedexProgressBar"/> progress color.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexProgressBar) })]
        public static readonly ComponentResourceKey ProgressBarDefaultColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ProgressBarDefaultColorKey");

        /// <summary>
        /// Gets the progress bar default semi transparent color key.
        /// </summary>
        /// <value>The progress bar default semi transparent color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexProgressBar"/>.
        ///
        /// Used for <see cref="MelmedexProgressBar"/> color behind the progress color of the bar.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexProgressBar) })]
        public static readonly ComponentResourceKey ProgressBarDefaultSemiTranspColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ProgressBarDefaultSemiTranspColorKey");

        /// <summary>
        /// Gets the progress bar initial color key.
        /// </summary>
        /// <value> The progress bar initial color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexProgressBar"/>.
        ///
        /// Used for <see cref="MelmedexProgressBar"/> progress color, when the progress is in the
        /// initial section of the progress color map.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexProgressBar) })]
        public static readonly ComponentResourceKey ProgressBarInitialColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ProgressBarInitialColorKey");

        /// <summary>
        /// Gets the progress bar initial semi transparent color key.
        /// </summary>
        /// <value>The progress bar initial semi transparent color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexProgressBar"/>.
        ///
        /// Used for <see cref="MelmedexProgressBar"/> color behind the progress color of the bar
        /// when the progress is in the initial section of the progress color map.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexProgressBar) })]
        public static readonly ComponentResourceKey ProgressBarInitialSemiTranspColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ProgressBarInitialSemiTranspColorKey");

        /// <summary>
        /// Gets the progress bar complete color key.
        /// </summary>
        /// <value>The progress bar complete color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexProgressBar"/>.
        ///
        /// Used for <see cref="MelmedexProgressBar"/> color when the bar is completed or
        /// progress has completed.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexProgressBar) })]
        public static readonly ComponentResourceKey ProgressBarCompleteColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ProgressBarCompleteColorKey");

        /// <summary>
        /// Gets the progress bar complete semi transparent color key.
        /// </summary>
        /// <value>The progress bar complete semi transparent color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexProgressBar"/>.
        ///
        /// Used for <see cref="MelmedexProgressBar"/> background complete color when the bar is
        /// completed or progress has completed.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexProgressBar) })]
        public static readonly ComponentResourceKey ProgressBarCompleteSemiTranspColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ProgressBarCompleteSemiTranspColorKey");

        /// <summary>
        /// Gets the progress bar overlay semi transparent color key.
        /// </summary>
        /// <value>The progress bar overlay semi transparent color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexProgressBar"/>.
        ///
        /// Used for <see cref="MelmedexProgressBar"/> overlay color.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexProgressBar) })]
        public static readonly ComponentResourceKey ProgressBarOverlaySemiTranspColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ProgressBarOverlaySemiTranspColorKey");

        /// <summary>
        /// Gets the tab item background color key.
        /// </summary>
        /// <value>The tab item background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexTabControl"/>
        /// - <see cref="MelmedexTabItem"/>.
        ///
        /// Used for background of the tab item when it is selected or mouse is over the tab item.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexTabItem) })]
        public static readonly ComponentResourceKey TabItemBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TabItemBackgroundColorKey");

        /// <summary>
        /// Gets the tab item disabled background color key.
        /// </summary>
        /// <value>The tab item disabled background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexTabControl"/>
        /// - <see cref="MelmedexTabItem"/>.
        ///
        /// Used for background color of the tab item when it is disabled.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexTabItem) })]
        public static readonly ComponentResourceKey TabItemDisabledBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TabItemDisabledBackgroundColorKey");

        /// <summary>
        /// Gets the tab item disabled foreground color key.
        /// </summary>
        /// <value>The tab item disabled foreground color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexTabControl"/>
        /// - <see cref="MelmedexTabItem"/>.
        ///
        /// Used for foreground color of the tab item when it is disabled.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexTabItem) })]
        public static readonly ComponentResourceKey TabItemDisabledForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TabItemDisabledForegroundColorKey");

        /// <summary>
        /// Gets the status bar top background color key.
        /// </summary>
        /// <value> The status bar top background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexStatusBar"/>.
        ///
        /// Used for top color of <see cref="MelmedexStatusBar"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey StatusBarTopBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "StatusBarTopBackgroundColorKey");

        /// <summary>
        /// Gets the status bar middle top background color key.
        /// </summary>
        /// <value> The status bar middle top background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexStatusBar"/>.
        ///
        /// Used for middle top color of <see cref="MelmedexStatusBar"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey StatusBarMiddleTopBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "StatusBarMiddleTopBackgroundColorKey");

        /// <summary>
        /// Gets the status bar middle background color key.
        /// </summary>
        /// <value> The status bar middle background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexStatusBar"/>.
        ///
        /// Used for middle color of <see cref="MelmedexStatusBar"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey StatusBarMiddleBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "StatusBarMiddleBackgroundColorKey");

        /// <summary>
        /// Gets the status bar middle bottom background color key.
        /// </summary>
        /// <value>The status bar middle bottom background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexStatusBar"/>.
        ///
        /// Used for middle bottom color of <see cref="MelmedexStatusBar"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey StatusBarMiddleBottomBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "StatusBarMiddleBottomBackgroundColorKey");

        /// <summary>
        /// Gets the status bar bottom background color key.
        /// </summary>
        /// <value>The status bar bottom background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexStatusBar"/>.
        ///
        /// Used for bottom color of <see cref="MelmedexStatusBar"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey StatusBarBottomBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "StatusBarBottomBackgroundColorKey");

        /// <summary>
        /// Gets the chart axis color key.
        /// </summary>
        /// <value> The chart axis color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexChart"/> axis color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ChartAxisColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ChartAxisColorKey");

        /// <summary>
        /// Gets the chart grid color key.
        /// </summary>
        /// <value>The chart grid color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexChart"/> grid color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ChartGridColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ChartGridColorKey");

        /// <summary>
        /// Gets the chart target met color key.
        /// </summary>
        /// <value> The chart target met color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexChart"/> target met color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ChartTargetMetColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ChartTargetMetColorKey");

        /// <summary>
        /// Gets the chart target not met color key.
        /// </summary>
        /// <value> The chart target not met color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexChart"/> target not met color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ChartTargetNotMetColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ChartTargetNotMetColorKey");

        /// <summary>
        /// Gets the melmedex notifications background error color key.
        /// </summary>
        /// <value> The melmedex notifications background error color key.</value>
        /// <remarks>
        /// Used for background <see cref="MelmedexNotificationBanner"/> error color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey NotificationsErrorColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "NotificationsErrorColorKey");

        /// <summary>
        /// Gets the melmedex notifications background warning color key.
        /// </summary>
        /// <value> The melmedex notifications background warning color key.</value>
        /// <remarks>
        /// Used for background <see cref="MelmedexNotificationBanner"/> warning color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey NotificationsWarningColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "NotificationsWarningColorKey");

        /// <summary>
        /// Gets the melmedex notifications background info color key.
        /// </summary>
        /// <value>The melmedex notifications background info color key.</value>
        /// <remarks>
        /// Used for background <see cref="MelmedexNotificationBanner"/> info color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey NotificationsInfoColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "NotificationsInfoColorKey");

        /// <summary>
        /// Gets the melmedex notifications error semi transparent color key.
        /// </summary>
        /// <value>The melmedex notifications error semi transparent color key.</value>
        /// <remarks>
        /// Used for background <see cref="MelmedexNotificationBanner"/> error message color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey NotificationsErrorSemiTranspColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "NotificationsErrorSemiTranspColorKey");

        /// <summary>
        /// Gets the melmedex notifications warning semi transparent color key.
        /// </summary>
        /// <value>The melmedex notifications warning semi transparent color key.</value>
        /// <remarks>
        /// Used for background <see cref="MelmedexNotificationBanner"/> warning message color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey NotificationsWarningSemiTranspColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "NotificationsWarningSemiTranspColorKey");

        /// <summary>
        /// Gets the melmedex notifications info semi transparent color key.
        /// </summary>
        /// <value>The melmedex notifications info semi transparent color key.</value>
        /// <remarks>
        /// Used for background <see cref="MelmedexNotificationBanner"/> info message color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey NotificationsInfoSemiTranspColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "NotificationsInfoSemiTranspColorKey");

        /// <summary>
        /// Gets the scroll bar thumb default background color key.
        /// </summary>
        /// <value>The scroll bar thumb default background color key.</value>
        /// <remarks>
        /// Used for background color of <see cref="MelmedexScrollBar"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ScrollBarThumbDefaultBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ScrollBarThumbDefaultBackgroundColorKey");

        /// <summary>
        /// Gets the scroll bar thumb mouse over background color key.
        /// </summary>
        /// <value>The scroll bar thumb mouse over background color key.</value>
        /// <remarks>
        /// Used for mouse over background color of <see cref="MelmedexScrollBar"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ScrollBarThumbMouseOverBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ScrollBarThumbMouseOverBackgroundColorKey");

        /// <summary>
        /// Gets the scroll bar thumb dragging background color key.
        /// </summary>
        /// <value>The scroll bar thumb dragging background color key.</value>
        /// <remarks>
        /// Used for dragging background color of <see cref="MelmedexScrollBar"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ScrollBarThumbDraggingBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ScrollBarThumbDraggingBackgroundColorKey");

        /// <summary>
        /// Gets the scroll bar thumb bouncing background color key.
        /// </summary>
        /// <value>The scroll bar thumb bouncing background color key.</value>
        /// <remarks>
        /// Used for bouncing background color of <see cref="MelmedexScrollBar"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ScrollBarThumbBouncingBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ScrollBarThumbBouncingBackgroundColorKey");

        /// <summary>
        /// Gets the scroll bar arrow default key color key.
        /// </summary>
        /// <value>The scroll bar arrow default key color key.</value>
        /// <remarks>
        /// Used for the key color of <see cref="MelmedexScrollBar"/> arrows.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ScrollBarArrowDefaultFillColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ScrollBarArrowDefaultFillColorKey");

        /// <summary>
        /// Gets the scroll bar arrow mouse over fill color key.
        /// </summary>
        /// <value>The scroll bar arrow mouse over fill color key.</value>
        /// <remarks>
        /// Used for the mouse over key color of <see cref="MelmedexScrollBar"/> arrows.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ScrollBarArrowMouseOverFillColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ScrollBarArrowMouseOverFillColorKey");

        /// <summary>
        /// Gets the scroll bar arrow dragging fill color key.
        /// </summary>
        /// <value>The scroll bar arrow dragging fill color key.</value>
        /// <remarks>
        /// Used for the dragging key color of <see cref="MelmedexScrollBar"/> arrows.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ScrollBarArrowDraggingFillColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ScrollBarArrowDraggingFillColorKey");

        /// <summary>
        /// Gets the welcome screen default foreground color key.
        /// </summary>
        /// <value>The welcome screen default foreground color key.</value>
        /// <remarks>
        /// Used for the default foreground color of Project Page.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey WelcomeScreenDefaultForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WelcomeScreenDefaultForegroundColorKey");

        /// <summary>
        /// Gets the welcome screen button default background color key.
        /// </summary>
        /// <value>The welcome screen button default background color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexButton"/> background color of Project Page.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey WelcomeScreenButtonDefaultBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WelcomeScreenButtonDefaultBackgroundColorKey");

        /// <summary>
        /// Gets the welcome screen button default foreground color key.
        /// </summary>
        /// <value>The welcome screen button default foreground color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexButton"/> foreground color of Project Page.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey WelcomeScreenButtonDefaultForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WelcomeScreenButtonDefaultForegroundColorKey");

        /// <summary>
        /// Gets the welcome screen button outline border color key.
        /// </summary>
        /// <value>The welcome screen button outline border color key.</value>
        /// <remarks>
        /// Used for border color of <see cref="MelmedexButton"/> of Project Page.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey WelcomeScreenButtonOutlineBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WelcomeScreenButtonOutlineBorderColorKey");

        /// <summary>
        /// Gets the welcome screen button outline disabled border color key.
        /// </summary>
        /// <value>The welcome screen button outline disabled border color key.</value>
        /// <remarks>
        /// Used for disabled border color of <see cref="MelmedexButton"/> of Project Page.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey WelcomeScreenButtonOutlineDisabledBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WelcomeScreenButtonOutlineDisabledBorderColorKey");

        /// <summary>
        /// Gets the welcome screen button outline and background background color key.
        /// </summary>
        /// <value>The welcome screen button outline and background background color key.</value>
        /// <remarks>
        /// Used for background color of <see cref="MelmedexButton"/> of Project Page.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey WelcomeScreenButtonOutlineAndBkgBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WelcomeScreenButtonOutlineAndBkgBackgroundColorKey");

        /// <summary>
        /// Gets the welcome screen button outline and background border color key.
        /// </summary>
        /// <value>The welcome screen button outline and background border color key.</value>
        /// <remarks>
        /// Used for border color of <see cref="MelmedexButton"/> of Project Page.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey WelcomeScreenButtonOutlineAndBkgBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WelcomeScreenButtonOutlineAndBkgBorderColorKey");

        /// <summary>
        /// Gets the welcome screen button outline and background disabled background color key.
        /// </summary>
        /// <value>The welcome screen button outline and background disabled background color key.</value>
        /// <remarks>
        /// Used for disabled background color of <see cref="MelmedexButton"/> of Project Page.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey WelcomeScreenButtonOutlineAndBkgDisabledBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WelcomeScreenButtonOutlineAndBkgDisabledBackgroundColorKey");

        /// <summary>
        /// Gets the welcome screen button outline and background disabled border color key.
        /// </summary>
        /// <value>The welcome screen button outline and background disabled border color key.</value>
        /// <remarks>
        /// Used for border color of <see cref="MelmedexButton"/> of Project Page.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey WelcomeScreenButtonOutlineAndBkgDisabledBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WelcomeScreenButtonOutlineAndBkgDisabledBorderColorKey");

        /// <summary>
        /// Gets the welcome screen button checked background color key.
        /// </summary>
        /// <value>The welcome screen button checked background color key.</value>
        /// <remarks>
        /// Used for checked background color of <see cref="MelmedexRadioTabButton"/> of Project Page.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey WelcomeScreenButtonCheckedBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WelcomeScreenButtonCheckedBackgroundColorKey");

        /// <summary>
        /// Gets the welcome screen button mouse over background color key.
        /// </summary>
        /// <value>The welcome screen button mouse over background color key.</value>
        /// <remarks>
        /// Used for mouse over background color of <see cref="MelmedexUxElement"/> of Project Page.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey WelcomeScreenButtonMouseOverBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WelcomeScreenButtonMouseOverBackgroundColorKey");

        /// <summary>
        /// Gets the welcome screen button mouse over checked background color key.
        /// </summary>
        /// <value>The welcome screen button mouse over checked background color key.</value>
        /// <remarks>
        /// Used for mouse over checked background color of <see cref="MelmedexUxElement"/>
        /// of Project Page.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey WelcomeScreenButtonMouseOverCheckedBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WelcomeScreenButtonMouseOverCheckedBackgroundColorKey");

        /// <summary>
        /// Gets the welcome screen button enabled foreground color key.
        /// </summary>
        /// <value>The welcome screen button enabled foreground color key.</value>
        /// <remarks>
        /// Used for enabled foreground color of <see cref="MelmedexUxElement"/>
        /// of Project Page.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey WelcomeScreenButtonEnabledForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WelcomeScreenButtonEnabledForegroundColorKey");

        /// <summary>
        /// Gets the welcome screen button disabled foreground color key.
        /// </summary>
        /// <value>The welcome screen button disabled foreground color key.</value>
        /// <remarks>
        /// Used for disabled foreground color of <see cref="MelmedexButton"/>
        /// of Project Page.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey WelcomeScreenButtonDisabledForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WelcomeScreenButtonDisabledForegroundColorKey");

        /// <summary>
        /// Gets the welcome screen button action border color key.
        /// </summary>
        /// <value>The welcome screen button action border color key.</value>
        /// <remarks>
        /// Used for action border color of <see cref="MelmedexUxElement"/>
        /// of Project Page.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey WelcomeScreenButtonActionBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WelcomeScreenButtonActionBorderColorKey");

        /// <summary>
        /// Gets the welcome screen hyperlink foreground color key.
        /// </summary>
        /// <value>The welcome screen hyperlink foreground color key.</value>
        /// <remarks>
        /// Used for hyperlink foreground color of <see cref="MelmedexHyperlink"/>
        /// of Project Page.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey WelcomeScreenHyperlinkForegroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WelcomeScreenHyperlinkForegroundColorKey");

        /// <summary>
        /// Gets the melmedex data grid background color key.
        /// </summary>
        /// <value>The melmedex data grid background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexDataGrid"/>.
        ///
        /// Used for background color of <see cref="MelmedexDataGrid"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey MelmedexDataGridBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridBackgroundColorKey");

        /// <summary>
        /// Gets the melmedex data grid border color key.
        /// </summary>
        /// <value>The melmedex data grid border color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexDataGrid"/>.
        ///
        /// Used for border color of <see cref="MelmedexDataGrid"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey MelmedexDataGridBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridBorderColorKey");

        /// <summary>
        /// Gets the melmedex data grid mouse over cell or row background color key.
        /// </summary>
        /// <value>The melmedex data grid mouse over cell or row background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexDataGrid"/>.
        ///
        /// Used for mouse over background color of <see cref="MelmedexDataGrid"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey MelmedexDataGridMouseOverCellOrRowBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridMouseOverCellOrRowBackgroundColorKey");

        /// <summary>
        /// Gets the melmedex data grid selected cell or row background color key.
        /// </summary>
        /// <value>The melmedex data grid selected cell or row background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexDataGrid"/>.
        ///
        /// Used for selected background color of <see cref="MelmedexDataGrid"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey MelmedexDataGridSelectedCellOrRowBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridSelectedCellOrRowBackgroundColorKey");

        /// <summary>
        /// Gets the melmedex data grid selected mouse over cell or row background color key.
        /// </summary>
        /// <value>The melmedex data grid selected mouse over cell or row background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexDataGrid"/>.
        ///
        /// Used for mouse over selected background color of <see cref="MelmedexDataGrid"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey MelmedexDataGridSelectedMouseOverCellOrRowBackgroundColorKey =
            new ComponentResourceKey(
                typeof(MelmedexToolkitResourceKey),
                "MelmedexDataGridSelectedMouseOverCellOrRowBackgroundColorKey");

        /// <summary>
        /// Gets the melmedex data grid read only cell background color key.
        /// </summary>
        /// <value>The melmedex data grid read only cell background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexDataGrid"/>.
        ///
        /// Used for read only background color of <see cref="MelmedexDataGrid"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey MelmedexDataGridReadOnlyCellBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridReadOnlyCellBackgroundColorKey");

        /// <summary>
        /// Gets the melmedex data grid read only selected cell background color key.
        /// </summary>
        /// <value>The melmedex data grid read only selected cell background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexDataGrid"/>.
        ///
        /// Used for read only selected background color of <see cref="MelmedexDataGrid"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey MelmedexDataGridReadOnlySelectedCellBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridReadOnlySelectedCellBackgroundColorKey");

        /// <summary>
        /// Gets the melmedex data grid read only mouse over cell background color key.
        /// </summary>
        /// <value>The melmedex data grid read only mouse over cell background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexDataGrid"/>.
        ///
        /// Used for read only mouse over background color of <see cref="MelmedexDataGrid"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey MelmedexDataGridReadOnlyMouseOverCellBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridReadOnlyMouseOverCellBackgroundColorKey");

        /// <summary>
        /// Gets the melmedex data grid read only selected mouse over cell background color key.
        /// </summary>
        /// <value>The melmedex data grid read only selected mouse over cell background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexDataGrid"/>.
        ///
        /// Used for mouse over read only selected background color of <see cref="MelmedexDataGrid"/>.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey MelmedexDataGridReadOnlySelectedMouseOverCellBackgroundColorKey =
            new ComponentResourceKey(
                typeof(MelmedexToolkitResourceKey),
                "MelmedexDataGridReadOnlySelectedMouseOverCellBackgroundColorKey");

        /// <summary>
        /// Gets the validation error color key.
        /// </summary>
        /// <value> The validation error color key.</value>
        /// <remarks>
        /// Used for validation error icons.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey ValidationErrorColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ValidationErrorColorKey");

        /// <summary>
        /// Gets the primary warning color key.
        /// </summary>
        /// <value>The primary warning color key.</value>
        /// <remarks>
        /// Used for primary warning color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey PrimaryWarningColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "PrimaryWarningColorKey");

        /// <summary>
        /// Gets the Primary mouse over warning color key.
        /// </summary>
        /// <value>The Primary mouse over warning color key.</value>
        /// <remarks>
        /// Used for Primary mouse over warning color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey PrimaryMouseOverWarningColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "PrimaryMouseOverWarningColorKey");

        /// <summary>
        /// Gets the Primary error color key.
        /// </summary>
        /// <value>The Primary error color key.</value>
        /// <remarks>
        /// Used for Primary error color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey PrimaryErrorColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "PrimaryErrorColorKey");

        /// <summary>
        /// Gets the Primary mouse over error color key.
        /// </summary>
        /// <value>The Primary mouse over error color key.</value>
        /// <remarks>
        /// Used for Primary mouse over error color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey PrimaryMouseOverErrorColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "PrimaryMouseOverErrorColorKey");

        /// <summary>
        /// Gets the Primary badge color key.
        /// </summary>
        /// <value>The Primary badge color key.</value>
        /// <remarks>
        /// Used for Primary badge color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey PrimaryBadgeColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "PrimaryBadgeColorKey");

        /// <summary>
        /// Gets the Primary mouse over badge color key.
        /// </summary>
        /// <value>The Primary mouse over badge color key.</value>
        /// <remarks>
        /// Used for Primary mouse over badge color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey PrimaryMouseOverBadgeColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "PrimaryMouseOverBadgeColorKey");

        /// <summary>
        /// Gets the primary mouse over checked color key.
        /// </summary>
        /// <value>The primary mouse over checked color key.</value>
        /// <remarks>
        /// Used for primary mouse over checked color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey PrimaryMouseOverCheckedColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "PrimaryMouseOverCheckedColorKey");

        /// <summary>
        /// Gets the accent warning color key.
        /// </summary>
        /// <value>The accent warning color key.</value>
        /// <remarks>
        /// Used for accent warning color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey AccentWarningColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "AccentWarningColorKey");

        /// <summary>
        /// Gets the accent mouse over warning color key.
        /// </summary>
        /// <value>The accent mouse over warning color key.</value>
        /// <remarks>
        /// Used for accent mouse over warning color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey AccentMouseOverWarningColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "AccentMouseOverWarningColorKey");

        /// <summary>
        /// Gets the accent error color key.
        /// </summary>
        /// <value>The accent error color key.</value>
        /// <remarks>
        /// Used for accent error color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey AccentErrorColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "AccentErrorColorKey");

        /// <summary>
        /// Gets the accent mouse over error color key.
        /// </summary>
        /// <value>The accent mouse over error color key.</value>
        /// <remarks>
        /// Used for accent mouse over error color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey AccentMouseOverErrorColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "AccentMouseOverErrorColorKey");

        /// <summary>
        /// Gets the accent badge color key.
        /// </summary>
        /// <value>The accent badge color key.</value>
        /// <remarks>
        /// Used for accent badge color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey AccentBadgeColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "AccentBadgeColorKey");

        /// <summary>
        /// Gets the accent mouse over badge color key.
        /// </summary>
        /// <value>The accent mouse over badge color key.</value>
        /// <remarks>
        /// Used for accent mouse over badge color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey AccentMouseOverBadgeColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "AccentMouseOverBadgeColorKey");

        /// <summary>
        /// Gets the user settings background color key.
        /// </summary>
        /// <value>The user settings background color key.</value>
        /// <remarks>
        /// Used for user settings background color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey UserSettingsBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "UserSettingsBackgroundColorKey");

        /// <summary>
        /// Gets the hyperlink default color key.
        /// </summary>
        /// <value>The hyperlink default color key.</value>
        /// <remarks>
        /// Used for default color of <see cref="MelmedexHyperlink"/> of Project Page.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey HyperlinkDefaultColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "HyperlinkDefaultColorKey");

        /// <summary>
        /// Gets the hyperlink mouseover color key.
        /// </summary>
        /// <value>The hyperlink mouseover color key.</value>
        /// <remarks>
        /// Used for mouseover color of <see cref="MelmedexHyperlink"/> of Project Page.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey HyperlinkMouseoverColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "HyperlinkMouseoverColorKey");

        /// <summary>
        /// Gets the RadialFlyoutList underlayDefaultBackground background color key.
        /// </summary>
        /// <value> The RadialFlyoutList underlayDefaultBackground default background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexRadialFlyoutList"/>.
        ///
        /// Used for <see cref="MelmedexRadialFlyoutList"/> default underlay background color.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexRadialFlyoutList) })]
        public static readonly ComponentResourceKey RadialFlyoutListTreatmentDefaultUnderlayDefaultBackgroundColorKey =
            new ComponentResourceKey(
                typeof(MelmedexToolkitResourceKey),
                "RadialFlyoutListTreatmentDefaultUnderlayDefaultBackgroundColorKey");

        /// <summary>
        /// Gets the RadialFlyoutList Glow underlayDefaultBackground background color key.
        /// </summary>
        /// <value> The RadialFlyoutList Glow underlay background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexRadialFlyoutList"/>.
        ///
        /// Used for <see cref="MelmedexRadialFlyoutList"/> glow underlay background color.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexRadialFlyoutList) })]
        public static readonly ComponentResourceKey RadialFlyoutListTreatmentGlowUnderlayDefaultBackgroundColorKey =
            new ComponentResourceKey(
                typeof(MelmedexToolkitResourceKey),
                "RadialFlyoutListTreatmentGlowUnderlayDefaultBackgroundColorKey");

        /// <summary>
        /// Gets the RadialFlyoutList underlayMouseOverBackground background color key.
        /// </summary>
        /// <value> The RadialFlyoutList underlayMouseOverBackground default background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexRadialFlyoutList"/>.
        ///
        /// Used for <see cref="MelmedexRadialFlyoutList"/> default underlay mouse over background color.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexRadialFlyoutList) })]
        public static readonly ComponentResourceKey RadialFlyoutListTreatmentDefaultUnderlayMouseOverBackgroundColorKey =
            new ComponentResourceKey(
                typeof(MelmedexToolkitResourceKey),
                "RadialFlyoutListTreatmentDefaultUnderlayMouseOverBackgroundColorKey");

        /// <summary>
        /// Gets the RadialFlyoutList Glow underlayMouseOverBackground background color key.
        /// </summary>
        /// <value> The RadialFlyoutList Glow underlayMouseOverBackground background color key.</value>
        /// <remarks>
        /// Associated control(s):
        /// - <see cref="MelmedexRadialFlyoutList"/>.
        ///
        /// Used for <see cref="MelmedexRadialFlyoutList"/>
        /// glow underlay mouse over background color.
        ///
        /// Dependencies: None.
        /// </remarks>
        [AssociatedControls(new[] { typeof(MelmedexRadialFlyoutList) })]
        public static readonly ComponentResourceKey RadialFlyoutListTreatmentGlowUnderlayMouseOverBackgroundColorKey =
            new ComponentResourceKey(
                typeof(MelmedexToolkitResourceKey),
                "RadialFlyoutListTreatmentGlowUnderlayMouseOverBackgroundColorKey");

        /// <summary>
        /// Gets the drop site item valid background color key.
        /// </summary>
        /// <value>The drop site item valid background color key.</value>
        /// <remarks>
        /// Used for color of drop site item when a drag and drop operation is valid.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey DropSiteItemValidBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DropSiteItemValidBackgroundColorKey");

        /// <summary>
        /// Gets the drop site item valid semi transparent background color key.
        /// </summary>
        /// <value>The drop site item valid semi transparent background color key.</value>
        /// <remarks>
        /// Used for semi transparent color of drop site item when a drag and drop operation is valid.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey DropSiteItemValidSemiTranspBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DropSiteItemValidSemiTranspBackgroundColorKey");

        /// <summary>
        /// Gets the drop site item invalid background color key.
        /// </summary>
        /// <value>The drop site item invalid background color key.</value>
        /// <remarks>
        /// Used for color of drop site item when a drag and drop operation is invalid.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey DropSiteItemInvalidBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DropSiteItemInvalidBackgroundColorKey");

        /// <summary>
        /// Gets the drop site item invalid semi transparent background color key.
        /// </summary>
        /// <value>The drop site item invalid semi transparent background color key.</value>
        /// <remarks>
        /// Used for semi transparent color of drop site item when a drag and drop operation is invalid.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey DropSiteItemInvalidSemiTranspBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DropSiteItemInvalidSemiTranspBackgroundColorKey");

        /// <summary>
        /// Gets the drag target background color key.
        /// </summary>
        /// <value>The drag target background color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexDataGrid"/> drag target color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey DragTargetBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DragTargetBackgroundColorKey");

        /// <summary>
        /// Gets the drag target border color key.
        /// </summary>
        /// <value>The drag target border color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexDataGrid"/> drag target border color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey DragTargetBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DragTargetBorderColorKey");

        /// <summary>
        /// Gets the drag source background color key.
        /// </summary>
        /// <value>The drag source background color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexDataGrid"/> drag source color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey DragSourceBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DragSourceBackgroundColorKey");

        /// <summary>
        /// Gets the drag source border color key.
        /// </summary>
        /// <value>The drag source border color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexDataGrid"/> drag source border color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey DragSourceBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DragSourceBorderColorKey");

        /// <summary>
        /// Gets the melmedex tile gallery selected tile default icon background color key.
        /// </summary>
        /// <value> The melmedex tile gallery selected tile default icon background color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexTileGallery"/> selected tile icon background color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey MelmedexTileGallerySelectedTileDefaultIconBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexTileGallerySelectedTileDefaultIconBackgroundColorKey");

        /// <summary>
        /// Gets the tile border color key.
        /// </summary>
        /// <value>The tile border color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexTile"/> border color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey TileBorderColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TileBorderColorKey");

        /// <summary>
        /// Gets the tile background color key.
        /// </summary>
        /// <value> The tile background color key.</value>
        /// <remarks>
        /// Used for <see cref="MelmedexTile"/> background color.
        ///
        /// Dependencies: None.
        /// </remarks>
        public static readonly ComponentResourceKey TileBackgroundColorKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TileBackgroundColorKey");
    }
}
