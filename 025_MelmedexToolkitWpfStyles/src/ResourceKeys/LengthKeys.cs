using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.Controls.ColorPicker;
using Melmedex.Toolkit.Wpf.Controls.DropSite;
using Melmedex.Toolkit.Wpf.Controls.Dialog;
using Melmedex.Toolkit.Wpf.Controls.Geometry;
using Melmedex.Toolkit.Wpf.Controls.Primitives;
using Melmedex.Toolkit.Wpf.Controls.Progress;
using Melmedex.Toolkit.Wpf.Controls.Radial;
using Melmedex.Toolkit.Wpf.Controls.TabularInput;
using Melmedex.Toolkit.Wpf.Controls.Tree;
using Melmedex.Toolkit.Wpf.Controls.Table;
using Melmedex.Toolkit.Wpf.Controls.Visualization;
using Melmedex.Toolkit.Wpf.Guides.Overlay;
using Melmedex.Toolkit.Wpf.Guides.Inlines;
using System.Windows;

namespace Melmedex.Toolkit.Wpf.Styles.ResourceKeys
{
    /// <summary>
    /// Resource keys that are used to obtain values stored in the application resources.
    /// All values retrieved from the application resources must have the type <see cref="double"/>.
    /// </summary>
    [AssociatedValue(typeof(double))]
    public static class LengthKeys
    {
        /// <summary>
        /// The key is built from nameof(DefaultFontSizeKey), so the resource id is the field's own
        /// name. Renaming the field silently changes the id, and any theme dictionary or XAML
        /// lookup that still uses the old key stops matching. This makes the rename a breaking
        /// change for every theme that overrides this value. Every key in this class follows the
        /// same pattern, so the same rule applies to all of them.
        /// </summary>
        private static string DefaultFontSizeName => nameof(DefaultFontSizeKey);
        /// <summary>
        /// Gets the default font size applied to all controls within the control library.
        /// </summary>
        public static readonly ComponentResourceKey DefaultFontSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), DefaultFontSizeName);

        /// <summary>
        /// The name is exposed through an expression-bodied property instead of a static string
        /// field. The static readonly key fields are initialised in textual order. A string field
        /// declared below the key that reads it would still be null when the key is created. A
        /// getter is evaluated on demand, so it has no ordering dependency.
        /// </summary>
        private static string ToolTipMaxWidthName => nameof(ToolTipMaxWidthKey);
        /// <summary>
        /// Gets the value for ToolTipMaxWidth.
        /// </summary>
        [AssociatedControls(typeof(MelmedexToolTipLayout))]
        public static readonly ComponentResourceKey ToolTipMaxWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ToolTipMaxWidthName);

        /// <summary>
        /// The key's identity is the pair (typeof(MelmedexToolkitResourceKey), name). Two keys in
        /// this or any other key class that share the same type and the same name would resolve to
        /// the same resource. Each name must therefore be unique across all key classes that use
        /// MelmedexToolkitResourceKey.
        /// </summary>
        private static string RadialButtonCheckedSliverDepthName => nameof(RadialButtonCheckedSliverDepthKey);
        /// <summary>
        /// Gets the value for <see cref="MelmedexRadialButton.CheckedSliverDepth"/>.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRadialButton))]
        public static readonly ComponentResourceKey RadialButtonCheckedSliverDepthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), RadialButtonCheckedSliverDepthName);

        /// <summary>
        /// The class is tagged as holding double values, so a theme must supply this opacity as a
        /// double resource, not an integer. WPF does not convert an Int32 resource when it is
        /// assigned to a double property. Opacity is meaningful between 0 and 1, where 0 means
        /// fully transparent and 1 means fully opaque. The summary says the same value also drives
        /// the separate arc layer used for the large focus border. Changing it therefore changes
        /// both the button area and that border together.
        /// </summary>
        private static string RadialButtonBackgroundOpacityName => nameof(RadialButtonBackgroundOpacityKey);
        /// <summary>
        /// Gets the value for the opacity of the 'Button' area, including the separate arc layer used for the large focus border.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRadialButton))]
        public static readonly ComponentResourceKey RadialButtonBackgroundOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), RadialButtonBackgroundOpacityName);

        /// <summary>
        /// A single key holds one font size. Keeping this key separate from DefaultFontSizeKey lets
        /// a theme resize caption text without touching the rest of the library.
        /// </summary>
        private static string ControlGuideCaptionFontSizeName => nameof(ControlGuideCaptionFontSizeKey);
        /// <summary>
        /// Gets the font size for <see cref="MelmedexControlGuideCaption"/> text.
        /// </summary>
        [AssociatedControls(typeof(MelmedexControlGuideCaption))]
        public static readonly ComponentResourceKey ControlGuideCaptionFontSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ControlGuideCaptionFontSizeName);

        /// <summary>
        /// This maximum width limits only the caption text, not the caption control as a whole. A
        /// value smaller than the text's longest unbreakable word can clip the text, depending on
        /// how the template wraps it.
        /// </summary>
        private static string ControlGuideCaptionTextMaxWidthName => nameof(ControlGuideCaptionTextMaxWidthKey);
        /// <summary>
        /// Gets the maximum width for <see cref="MelmedexControlGuideCaption"/> text.
        /// </summary>
        [AssociatedControls(typeof(MelmedexControlGuideCaption))]
        public static readonly ComponentResourceKey ControlGuideCaptionTextMaxWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ControlGuideCaptionTextMaxWidthName);

        /// <summary>
        /// This key is separate from the caption's text width key, so a theme can set guide text
        /// and caption text to different widths.
        /// </summary>
        private static string ControlGuideTextMaxWidthName => nameof(ControlGuideTextMaxWidthKey);
        /// <summary>
        /// Gets the maximum text width for <see cref="MelmedexControlGuideText"/> text.
        /// </summary>
        [AssociatedControls(typeof(MelmedexControlGuideText))]
        public static readonly ComponentResourceKey ControlGuideTextMaxWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ControlGuideTextMaxWidthName);

        /// <summary>
        /// This key is tagged on the items control even though the summary describes the guide. A
        /// theme that overrides it affects the guides hosted by MelmedexControlGuideItemsControl.
        /// </summary>
        private static string ControlGuideArrowThicknessLengthName => nameof(ControlGuideArrowThicknessLengthKey);
        /// <summary>
        /// Gets the <see cref="MelmedexControlGuide"/> line thickness for the default <see cref="ControlGuideArrowStyle"/>.
        /// </summary>
        [AssociatedControls(typeof(MelmedexControlGuideItemsControl))]
        public static readonly ComponentResourceKey ControlGuideArrowThicknessLengthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ControlGuideArrowThicknessLengthName);

        /// <summary>
        /// This key is one half of a default/bold pair, together with
        /// ControlGuideArrowThicknessLengthKey. A theme usually keeps this value larger than the
        /// default thickness so that the bold style stays visually heavier.
        /// </summary>
        private static string ControlGuideBoldArrowThicknessLengthName => nameof(ControlGuideBoldArrowThicknessLengthKey);
        /// <summary>
        /// Gets the <see cref="MelmedexControlGuide"/> line thickness for the bold <see cref="ControlGuideArrowStyle"/>.
        /// </summary>
        [AssociatedControls(typeof(MelmedexControlGuideItemsControl))]
        public static readonly ComponentResourceKey ControlGuideBoldArrowThicknessLengthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ControlGuideBoldArrowThicknessLengthName);

        /// <summary>
        /// The outline thickness for the bold arrow style is held apart from the line thickness.
        /// This lets a theme tune the outline and the stroke separately.
        /// </summary>
        private static string ControlGuideBoldOutlineThicknessLengthName => nameof(ControlGuideBoldOutlineThicknessLengthKey);
        /// <summary>
        /// Gets the <see cref="MelmedexControlGuideItemsControl.ArrowOutlineThickness"/> value for the bold <see cref="ControlGuideArrowStyle"/>.
        /// </summary>
        [AssociatedControls(typeof(MelmedexControlGuideItemsControl))]
        public static readonly ComponentResourceKey ControlGuideBoldOutlineThicknessLengthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ControlGuideBoldOutlineThicknessLengthName);

        /// <summary>
        /// This value is the thickness of a dashed line. If the template builds the dash pattern
        /// from a StrokeDashArray, WPF measures dash lengths in multiples of the stroke thickness.
        /// In that case, changing this value also scales the dash spacing.
        /// </summary>
        private static string ControlGuideMaskOutlineThicknessLengthName => nameof(ControlGuideMaskOutlineThicknessLengthKey);
        /// <summary>
        /// Gets the <see cref="MelmedexControlGuideMask"/> dashed line thickness.
        /// </summary>
        [AssociatedControls(typeof(MelmedexControlGuideMask))]
        public static readonly ComponentResourceKey ControlGuideMaskOutlineThicknessLengthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ControlGuideMaskOutlineThicknessLengthName);

        /// <summary>
        /// This value is the outer size of the overlay play button.
        /// ControlGuideGifOverlayPlayButtonImageSizeKey sizes the graphic inside it, so that
        /// graphic size would normally be kept no larger than this value.
        /// </summary>
        private static string ControlGuideGifOverlayPlayButtonLengthName => nameof(ControlGuideGifOverlayPlayButtonLengthKey);
        /// <summary>
        /// Gets the size of the <see cref="MelmedexControlGuideGif"/> playback overlay button.
        /// </summary>
        [AssociatedControls(typeof(MelmedexControlGuideGif))]
        public static readonly ComponentResourceKey ControlGuideGifOverlayPlayButtonLengthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ControlGuideGifOverlayPlayButtonLengthName);

        /// <summary>
        /// This value sizes the graphic inside the overlay button described by
        /// ControlGuideGifOverlayPlayButtonLengthKey.
        /// </summary>
        private static string ControlGuideGifOverlayPlayButtonImageSizeName => nameof(ControlGuideGifOverlayPlayButtonImageSizeKey);
        /// <summary>
        /// Gets the default size of the <see cref="MelmedexControlGuideGif"/> overlay button graphic.
        /// </summary>
        [AssociatedControls(typeof(MelmedexControlGuideGif))]
        public static readonly ComponentResourceKey ControlGuideGifOverlayPlayButtonImageSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ControlGuideGifOverlayPlayButtonImageSizeName);

        /// <summary>
        /// This key sizes the playback strip toggle graphic. It is independent of the overlay
        /// button graphic size.
        /// </summary>
        private static string ControlGuideGifPlaybackStripButtonImageSizeName => nameof(ControlGuideGifPlaybackStripButtonImageSizeKey);
        /// <summary>
        /// Gets the size of the graphic used by the playback strip's play/pause toggle button.
        /// </summary>
        [AssociatedControls(typeof(MelmedexControlGuideGif))]
        public static readonly ComponentResourceKey ControlGuideGifPlaybackStripButtonImageSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ControlGuideGifPlaybackStripButtonImageSizeName);

        /// <summary>
        /// This font size applies only to the elapsed-time text in the playback strip.
        /// </summary>
        private static string ControlGuideGifPlaybackStripFontSizeName => nameof(ControlGuideGifPlaybackStripFontSizeKey);
        /// <summary>
        /// Gets the size of the elapsed-time <see cref="TextBlock"/> fonts within the playback strip controls.
        /// </summary>
        [AssociatedControls(typeof(MelmedexControlGuideGif))]
        public static readonly ComponentResourceKey ControlGuideGifPlaybackStripFontSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ControlGuideGifPlaybackStripFontSizeName);

        /// <summary>
        /// This key is the font size for headings marked ControlGuideHeadingStyle.Main. The digit 1
        /// in the key name corresponds to Main, not to an index.
        /// </summary>
        private static string ControlGuideHeading1FontSizeName => nameof(ControlGuideHeading1FontSizeKey);
        /// <summary>
        /// Gets the size for a <see cref="ControlGuideHeadingRun"/> marked as <see cref="ControlGuideHeadingStyle.Main"/>.
        /// </summary>
        [AssociatedControls(typeof(MelmedexControlGuideHeading))]
        public static readonly ComponentResourceKey ControlGuideHeading1FontSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ControlGuideHeading1FontSizeName);

        /// <summary>
        /// This key is the font size for headings marked ControlGuideHeadingStyle.Sub. A theme
        /// would usually keep it below the Heading1 value so that the two levels stay in visual
        /// order.
        /// </summary>
        private static string ControlGuideHeading2FontSizeName => nameof(ControlGuideHeading2FontSizeKey);
        /// <summary>
        /// Gets the size for a <see cref="ControlGuideHeadingRun"/> marked as <see cref="ControlGuideHeadingStyle.Sub"/>.
        /// </summary>
        [AssociatedControls(typeof(MelmedexControlGuideHeading))]
        public static readonly ComponentResourceKey ControlGuideHeading2FontSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ControlGuideHeading2FontSizeName);

        /// <summary>
        /// This value is a blur radius in device-independent units. A value of 0 produces a
        /// hard-edged shadow.
        /// </summary>
        private static string HudBracketDragTreatmentShadowBlurRadiusName => nameof(HudBracketDragTreatmentShadowBlurRadiusKey);
        
        /// <summary>
        /// Gets the shadow blur radius for the drag treatment.
        /// </summary>
        [AssociatedControls(typeof(MelmedexHudBracket))]
        public static readonly ComponentResourceKey HudBracketDragTreatmentShadowBlurRadiusKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), HudBracketDragTreatmentShadowBlurRadiusName);

        /// <summary>
        /// This value is a shadow opacity, in the same 0 to 1 range as the other opacity keys. A
        /// value of 0 makes the drag shadow invisible without removing it.
        /// </summary>
        private static string HudBracketDragTreatmentShadowOpacityName => nameof(HudBracketDragTreatmentShadowOpacityKey);
        /// <summary>
        /// Gets the shadow opacity for the drag treatment.
        /// </summary>
        [AssociatedControls(typeof(MelmedexHudBracket))]
        public static readonly ComponentResourceKey HudBracketDragTreatmentShadowOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), HudBracketDragTreatmentShadowOpacityName);

        /// <summary>
        /// This value is the offset distance of the drag-treatment shadow. It works together with
        /// the blur radius and opacity keys above.
        /// </summary>
        private static string HudBracketDragTreatmentShadowDepthName => nameof(HudBracketDragTreatmentShadowDepthKey);
        
        /// <summary>
        /// Gets the shadow depth for the drag treatment.
        /// </summary>
        [AssociatedControls(typeof(MelmedexHudBracket))]
        public static readonly ComponentResourceKey HudBracketDragTreatmentShadowDepthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), HudBracketDragTreatmentShadowDepthName);

        /// <summary>
        /// This key is the first of a family of glow underlay opacities. In this family, "Default"
        /// and "MouseOver" name the visual state, and "Radial" and "Circumferential" name the
        /// gradient direction. Each value is expected to be in the 0 to 1 range.
        /// </summary>
        private static string RadialFlyoutListTreatmentGlowUnderlayDefaultRadialInnerOpacityName => nameof(RadialFlyoutListTreatmentGlowUnderlayDefaultRadialInnerOpacityKey);
        /// <summary>
        /// Gets the inner cut-out opacity applied to the glow underlay during default presentation.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRadialFlyoutList))]
        public static readonly ComponentResourceKey RadialFlyoutListTreatmentGlowUnderlayDefaultRadialInnerOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), RadialFlyoutListTreatmentGlowUnderlayDefaultRadialInnerOpacityName);

        /// <summary>
        /// This key is the outer counterpart of the default-state inner opacity. A gradient runs
        /// from the inner value to the outer value. For example, inner 0.0 and outer 0.6 fade the
        /// glow in toward the edge.
        /// </summary>
        private static string RadialFlyoutListTreatmentGlowUnderlayDefaultRadialOuterOpacityName => nameof(RadialFlyoutListTreatmentGlowUnderlayDefaultRadialOuterOpacityKey);
        /// <summary>
        /// Gets the outer cut-out opacity applied to the glow underlay during default presentation.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRadialFlyoutList))]
        public static readonly ComponentResourceKey RadialFlyoutListTreatmentGlowUnderlayDefaultRadialOuterOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), RadialFlyoutListTreatmentGlowUnderlayDefaultRadialOuterOpacityName);

        /// <summary>
        /// This value is the opacity of the power gradient in the default state. It is separate
        /// from the inner and outer stop values above.
        /// </summary>
        private static string RadialFlyoutListTreatmentGlowUnderlayDefaultRadialPowerOpacityName => nameof(RadialFlyoutListTreatmentGlowUnderlayDefaultRadialPowerOpacityKey);
        /// <summary>
        /// Gets the opacity of the glow underlay radial power gradient during the default presentation.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRadialFlyoutList))]
        public static readonly ComponentResourceKey RadialFlyoutListTreatmentGlowUnderlayDefaultRadialPowerOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), RadialFlyoutListTreatmentGlowUnderlayDefaultRadialPowerOpacityName);

        /// <summary>
        /// This key is the lower bound for the MouseOver circumferential gradient. It should stay
        /// at or below the matching Max key. Otherwise the gradient direction reverses.
        /// </summary>
        private static string RadialFlyoutListTreatmentGlowUnderlayMouseOverCircumferentialMinOpacityName => nameof(RadialFlyoutListTreatmentGlowUnderlayMouseOverCircumferentialMinOpacityKey);
        /// <summary>
        /// Gets the minimum opacity for the circumferential gradient under the glow underlay during MouseOver.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRadialFlyoutList))]
        public static readonly ComponentResourceKey RadialFlyoutListTreatmentGlowUnderlayMouseOverCircumferentialMinOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), RadialFlyoutListTreatmentGlowUnderlayMouseOverCircumferentialMinOpacityName);

        /// <summary>
        /// This key is the upper bound that pairs with the Min key above. For example, Min 0.2 and
        /// Max 0.8 give a circumferential sweep from faint to strong.
        /// </summary>
        private static string RadialFlyoutListTreatmentGlowUnderlayMouseOverCircumferentialMaxOpacityName => nameof(RadialFlyoutListTreatmentGlowUnderlayMouseOverCircumferentialMaxOpacityKey);
        /// <summary>
        /// Gets the maximum opacity for the circumferential gradient under the glow underlay during MouseOver.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRadialFlyoutList))]
        public static readonly ComponentResourceKey RadialFlyoutListTreatmentGlowUnderlayMouseOverCircumferentialMaxOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), RadialFlyoutListTreatmentGlowUnderlayMouseOverCircumferentialMaxOpacityName);

        /// <summary>
        /// This value is the opacity of the circumferential power gradient in the MouseOver state.
        /// It has no counterpart in the default state.
        /// </summary>
        private static string RadialFlyoutListTreatmentGlowUnderlayMouseOverCircumferentialPowerOpacityName => nameof(RadialFlyoutListTreatmentGlowUnderlayMouseOverCircumferentialPowerOpacityKey);
        /// <summary>
        /// Gets the oparcity of the glow underlay circumferential power gradient during the MouseOver state.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRadialFlyoutList))]
        public static readonly ComponentResourceKey RadialFlyoutListTreatmentGlowUnderlayMouseOverCircumferentialPowerOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), RadialFlyoutListTreatmentGlowUnderlayMouseOverCircumferentialPowerOpacityName);

        /// <summary>
        /// This value is the MouseOver counterpart of the default-state inner radial opacity. A
        /// theme typically varies the two values to make hover visible.
        /// </summary>
        private static string RadialFlyoutListTreatmentGlowUnderlayMouseOverRadialInnerOpacityName => nameof(RadialFlyoutListTreatmentGlowUnderlayMouseOverRadialInnerOpacityKey);
        /// <summary>
        /// Gets the inner opacity of the glow underlay radial gradient during the MouseOver state.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRadialFlyoutList))]
        public static readonly ComponentResourceKey RadialFlyoutListTreatmentGlowUnderlayMouseOverRadialInnerOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), RadialFlyoutListTreatmentGlowUnderlayMouseOverRadialInnerOpacityName);

        /// <summary>
        /// This value is the MouseOver counterpart of the default-state outer radial opacity.
        /// </summary>
        private static string RadialFlyoutListTreatmentGlowUnderlayMouseOverRadialOuterOpacityName => nameof(RadialFlyoutListTreatmentGlowUnderlayMouseOverRadialOuterOpacityKey);
        /// <summary>
        /// Gets the outer opacity of the glow underlay radial gradient during the MouseOver state.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRadialFlyoutList))]
        public static readonly ComponentResourceKey RadialFlyoutListTreatmentGlowUnderlayMouseOverRadialOuterOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), RadialFlyoutListTreatmentGlowUnderlayMouseOverRadialOuterOpacityName);

        /// <summary>
        /// This value is the MouseOver counterpart of the default-state radial power opacity.
        /// </summary>
        private static string RadialFlyoutListTreatmentGlowUnderlayMouseOverRadialPowerOpacityName => nameof(RadialFlyoutListTreatmentGlowUnderlayMouseOverRadialPowerOpacityKey);
        /// <summary>
        /// Gets the opacity of the glow underlay radial power gradient during the MouseOver state.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRadialFlyoutList))]
        public static readonly ComponentResourceKey RadialFlyoutListTreatmentGlowUnderlayMouseOverRadialPowerOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), RadialFlyoutListTreatmentGlowUnderlayMouseOverRadialPowerOpacityName);

        /// <summary>
        /// One bullet size is shared by the slider, the check box and the radio button. Overriding
        /// it resizes the bullets in all three controls at once. The radio button's inner bullet
        /// has its own key, RadioButtonInnerBulletSizeKey, which a theme would normally keep
        /// smaller than this value.
        /// </summary>
        private static string BulletSizeName => nameof(BulletSizeKey);
        /// <summary>
        /// Gets the default size for MelmedexBullets
        /// </summary>
        [AssociatedControls(typeof(MelmedexSlider), typeof(MelmedexCheckBox), typeof(MelmedexRadioButton))]
        public static readonly ComponentResourceKey BulletSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), BulletSizeName);

        /// <summary>
        /// This value is the height of the slider's tick marks. It is separate from the track
        /// height.
        /// </summary>
        private static string TickBarHeightName => nameof(TickBarHeightKey);
        /// <summary>
        /// Gets the default tick height for the MelmedexSlider
        /// </summary>
        [AssociatedControls(typeof(MelmedexSlider))]
        public static readonly ComponentResourceKey TickBarHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), TickBarHeightName);

        /// <summary>
        /// This value is the thickness of the slider track. It is independent of the tick height
        /// and the bullet size.
        /// </summary>
        private static string SliderTrackHeightName => nameof(SliderTrackHeightKey);
        /// <summary>
        /// Gets the default track height for the MelmedexSlider
        /// </summary>
        [AssociatedControls(typeof(MelmedexSlider))]
        public static readonly ComponentResourceKey SliderTrackHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), SliderTrackHeightName);

        /// <summary>
        /// This value is the smallest length the slider takes along its orientation. The color
        /// picker slider uses its own key, RedGreenBlueSliderMinLengthKey.
        /// </summary>
        private static string SliderMinLengthName => nameof(SliderMinLengthKey);
        /// <summary>
        /// Gets the default min-length for MelmedexSlider
        /// </summary>
        [AssociatedControls(typeof(MelmedexSlider))]
        public static readonly ComponentResourceKey SliderMinLengthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), SliderMinLengthName);

        /// <summary>
        /// This font size applies only to stage labels.
        /// </summary>
        private static string StageNavigatorFontSizeName => nameof(StageNavigatorFontSizeKey);
        /// <summary>
        /// Gets the font size for <see cref="MelmedexStageNavigator"/> stage labels.
        /// </summary>
        [AssociatedControls(typeof(MelmedexStageNavigator))]
        public static readonly ComponentResourceKey StageNavigatorFontSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), StageNavigatorFontSizeName);

        /// <summary>
        /// This key is the first of a group of four text-shadow settings: blur, direction, opacity
        /// and depth. All four are tagged only to MelmedexVirtualizedTreeView, despite their
        /// general names.
        /// </summary>
        private static string TextShadowBlurRadiusName => nameof(TextShadowBlurRadiusKey);
        /// <summary>
        /// Gets the shadow blur radius.
        /// </summary>
        [AssociatedControls(typeof(MelmedexVirtualizedTreeView))]
        public static readonly ComponentResourceKey TextShadowBlurRadiusKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), TextShadowBlurRadiusName);

        /// <summary>
        /// This value is a shadow direction stored as a double. Its unit is not stated here, so
        /// overrides should match the unit of the value already supplied by the theme.
        /// </summary>
        private static string TextShadowDirectionName => nameof(TextShadowDirectionKey);
        /// <summary>
        /// Gets the shadow direction.
        /// </summary>
        [AssociatedControls(typeof(MelmedexVirtualizedTreeView))]
        public static readonly ComponentResourceKey TextShadowDirectionKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), TextShadowDirectionName);

        /// <summary>
        /// This value is a text-shadow opacity in the 0 to 1 range.
        /// </summary>
        private static string TextShadowOpacityName => nameof(TextShadowOpacityKey);
        /// <summary>
        /// Gets the shadow opacity.
        /// </summary>
        [AssociatedControls(typeof(MelmedexVirtualizedTreeView))]
        public static readonly ComponentResourceKey TextShadowOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), TextShadowOpacityName);

        /// <summary>
        /// This value is the text-shadow offset distance. A value of 0 places the shadow directly
        /// under the text, so only the blur shows.
        /// </summary>
        private static string TextShadowDepthName => nameof(TextShadowDepthKey);
        /// <summary>
        /// Gets the shadow depth.
        /// </summary>
        [AssociatedControls(typeof(MelmedexVirtualizedTreeView))]
        public static readonly ComponentResourceKey TextShadowDepthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), TextShadowDepthName);

        /// <summary>
        /// This key is the initial window width. It is paired with WindowMinWidthKey, and the two
        /// are not clamped against each other here.
        /// </summary>
        private static string WindowWidthName => nameof(WindowWidthKey);
        /// <summary>
        /// Gets the window width
        /// </summary>
        [AssociatedControls(typeof(MelmedexWindow))]
        public static readonly ComponentResourceKey WindowWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), WindowWidthName);

        /// <summary>
        /// This key is the initial window height. It is paired with WindowMinHeightKey.
        /// </summary>
        private static string WindowHeightName => nameof(WindowHeightKey);
        /// <summary>
        /// Gets the window height
        /// </summary>
        [AssociatedControls(typeof(MelmedexWindow))]
        public static readonly ComponentResourceKey WindowHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), WindowHeightName);

        /// <summary>
        /// In WPF layout, MinWidth wins over Width and MaxWidth when they conflict. A minimum above
        /// WindowWidthKey therefore enlarges the window.
        /// </summary>
        private static string WindowMinWidthName => nameof(WindowMinWidthKey);
        /// <summary>
        /// Gets the window minimum width.
        /// </summary>
        [AssociatedControls(typeof(MelmedexWindow))]
        public static readonly ComponentResourceKey WindowMinWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), WindowMinWidthName);

        /// <summary>
        /// As with the width, a minimum height above WindowHeightKey takes precedence over it.
        /// </summary>
        private static string WindowMinHeightName => nameof(WindowMinHeightKey);
        /// <summary>
        /// Gets the window minimum height.
        /// </summary>
        [AssociatedControls(typeof(MelmedexWindow))]
        public static readonly ComponentResourceKey WindowMinHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), WindowMinHeightName);

        /// <summary>
        /// This key is the marker height for the vanishing point slider. It is independent of the
        /// regular slider keys.
        /// </summary>
        private static string VPSliderMarkerHeightName => nameof(VPSliderMarkerHeightKey);
        /// <summary>
        /// Gets the height value for the backdrop markers
        /// </summary>
        [AssociatedControls(typeof(MelmedexVanishingPointSlider))]
        public static readonly ComponentResourceKey VPSliderMarkerHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), VPSliderMarkerHeightName);

        /// <summary>
        /// This key is the track height for the vanishing point slider. It is separate from
        /// SliderTrackHeightKey.
        /// </summary>
        private static string VPSliderTrackHeightName => nameof(VPSliderTrackHeightKey);
        /// <summary>
        /// Gets the height value for the backdrop track
        /// </summary>
        [AssociatedControls(typeof(MelmedexVanishingPointSlider))]
        public static readonly ComponentResourceKey VPSliderTrackHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), VPSliderTrackHeightName);

        /// <summary>
        /// This value is a ratio, not a length, even though it is stored as a double like the other
        /// keys. Together with the height ratio it describes a proportion. For example, width 16
        /// and height 9 describe a 16:9 shape.
        /// </summary>
        private static string WelcomeScreenRatioWidthName => nameof(WelcomeScreenRatioWidthKey);
        /// <summary>
        /// Gets the value for the width ratio
        /// </summary>
        [AssociatedControls(typeof(MelmedexWelcomeScreenNavigator))]
        public static readonly ComponentResourceKey WelcomeScreenRatioWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), WelcomeScreenRatioWidthName);

        /// <summary>
        /// This key is the height term of the welcome screen ratio. Its value matters only relative
        /// to WelcomeScreenRatioWidthKey.
        /// </summary>
        private static string WelcomeScreenRatioHeightName => nameof(WelcomeScreenRatioHeightKey);
        /// <summary>
        /// Gets the value for the height ratio
        /// </summary>
        [AssociatedControls(typeof(MelmedexWelcomeScreenNavigator))]
        public static readonly ComponentResourceKey WelcomeScreenRatioHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), WelcomeScreenRatioHeightName);

        /// <summary>
        /// This value is an absolute cap on the welcome screen width. It applies on top of the
        /// ratio keys above.
        /// </summary>
        private static string WelcomeScreenMaxWidthName => nameof(WelcomeScreenMaxWidthKey);
        /// <summary>
        /// Gets the maximum width value for the welcome screen
        /// </summary>
        [AssociatedControls(typeof(MelmedexWelcomeScreenNavigator))]
        public static readonly ComponentResourceKey WelcomeScreenMaxWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), WelcomeScreenMaxWidthName);

        /// <summary>
        /// This value is an absolute cap on the welcome screen height.
        /// </summary>
        private static string WelcomeScreenMaxHeightName => nameof(WelcomeScreenMaxHeightKey);
        /// <summary>
        /// Gets the maximum height value for the welcome screen.
        /// </summary>
        [AssociatedControls(typeof(MelmedexWelcomeScreenNavigator))]
        public static readonly ComponentResourceKey WelcomeScreenMaxHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), WelcomeScreenMaxHeightName);

        /// <summary>
        /// This value is the lower bound of the message box width. It should not exceed
        /// MessageBoxMaxWidthKey, because WPF gives MinWidth precedence in a conflict.
        /// </summary>
        private static string MessageBoxMinWidthName => nameof(MessageBoxMinWidthKey);
        /// <summary>
        /// Gets the minimum width value for the message box style.
        /// </summary>
        [AssociatedControls(typeof(MelmedexMessageBox))]
        public static readonly ComponentResourceKey MessageBoxMinWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MessageBoxMinWidthName);

        /// <summary>
        /// This value is the upper bound of the message box width.
        /// </summary>
        private static string MessageBoxMaxWidthName => nameof(MessageBoxMaxWidthKey);
        /// <summary>
        /// Gets the maximum width value for the message box style.
        /// </summary>
        [AssociatedControls(typeof(MelmedexMessageBox))]
        public static readonly ComponentResourceKey MessageBoxMaxWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MessageBoxMaxWidthName);

        /// <summary>
        /// This value is the lower bound of the message box height. It pairs with
        /// MessageBoxMaxHeightKey, and MinHeight wins in a conflict.
        /// </summary>
        private static string MessageBoxMinHeightName => nameof(MessageBoxMinHeightKey);
        /// <summary>
        /// Gets the minimum height value for the message box style.
        /// </summary>
        [AssociatedControls(typeof(MelmedexMessageBox))]
        public static readonly ComponentResourceKey MessageBoxMinHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MessageBoxMinHeightName);

        /// <summary>
        /// This value is the upper bound of the message box height.
        /// </summary>
        private static string MessageBoxMaxHeightName => nameof(MessageBoxMaxHeightKey);
        /// <summary>
        /// Gets the maximum height value for the message box style.
        /// </summary>
        [AssociatedControls(typeof(MelmedexMessageBox))]
        public static readonly ComponentResourceKey MessageBoxMaxHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MessageBoxMaxHeightName);

        /// <summary>
        /// This key is the first of four background image opacities: default, info, warning and
        /// error. Each one is looked up by the message box background control, and each expects a 0
        /// to 1 value.
        /// </summary>
        private static string MessageBoxDefaultBackgroundImageOpacityName => nameof(MessageBoxDefaultBackgroundImageOpacityKey);
        /// <summary>
        /// Gets the opacity value for the message box background image.
        /// </summary>
        [AssociatedControls(typeof(MelmedexMessageBoxBackground))]
        public static readonly ComponentResourceKey MessageBoxDefaultBackgroundImageOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MessageBoxDefaultBackgroundImageOpacityName);

        /// <summary>
        /// This value is the background image opacity for the info variant.
        /// </summary>
        private static string MessageBoxInfoBackgroundImageOpacityName => nameof(MessageBoxInfoBackgroundImageOpacityKey);
        /// <summary>
        /// Gets the opacity value for the message box info background image.
        /// </summary>
        [AssociatedControls(typeof(MelmedexMessageBoxBackground))]
        public static readonly ComponentResourceKey MessageBoxInfoBackgroundImageOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MessageBoxInfoBackgroundImageOpacityName);

        /// <summary>
        /// This value is the background image opacity for the warning variant.
        /// </summary>
        private static string MessageBoxWarningBackgroundImageOpacityName => nameof(MessageBoxWarningBackgroundImageOpacityKey);
        /// <summary>
        /// Gets the opacity value for the message box warning background image.
        /// </summary>
        [AssociatedControls(typeof(MelmedexMessageBoxBackground))]
        public static readonly ComponentResourceKey MessageBoxWarningBackgroundImageOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MessageBoxWarningBackgroundImageOpacityName);

        /// <summary>
        /// This value is the background image opacity for the error variant.
        /// </summary>
        private static string MessageBoxErrorBackgroundImageOpacityName => nameof(MessageBoxErrorBackgroundImageOpacityKey);
        /// <summary>
        /// Gets the opacity value for the message box error background image.
        /// </summary>
        [AssociatedControls(typeof(MelmedexMessageBoxBackground))]
        public static readonly ComponentResourceKey MessageBoxErrorBackgroundImageOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MessageBoxErrorBackgroundImageOpacityName);

        /// <summary>
        /// This key opens the MelmedexLine size presets. The Default, Small, Medium and Large sets
        /// each have a thickness, a minimum width and a minimum height. A theme would keep the
        /// thicknesses ascending from Small to Large.
        /// </summary>
        private static string MelmedexLineDefaultLineThicknessLengthName => nameof(MelmedexLineDefaultLineThicknessLengthKey);
        /// <summary>
        /// Gets the default value for the line thickness.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLine))]
        public static readonly ComponentResourceKey MelmedexLineDefaultLineThicknessLengthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MelmedexLineDefaultLineThicknessLengthName);

        /// <summary>
        /// This value is the minimum width of the default line preset.
        /// </summary>
        private static string MelmedexLineDefaultMinWidthName => nameof(MelmedexLineDefaultMinWidthKey);
        /// <summary>
        /// Gets the default value for the minimum width.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLine))]
        public static readonly ComponentResourceKey MelmedexLineDefaultMinWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MelmedexLineDefaultMinWidthName);

        /// <summary>
        /// This value is the minimum height of the default line preset.
        /// </summary>
        private static string MelmedexLineDefaultMinHeightName => nameof(MelmedexLineDefaultMinHeightKey);
        /// <summary>
        /// Gets the default value for the minimum height.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLine))]
        public static readonly ComponentResourceKey MelmedexLineDefaultMinHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MelmedexLineDefaultMinHeightName);

        /// <summary>
        /// This value is the line thickness for the small preset.
        /// </summary>
        private static string MelmedexLineSmallLineThicknessLengthName => nameof(MelmedexLineSmallLineThicknessLengthKey);
        /// <summary>
        /// Gets the small value for the line thickness.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLine))]
        public static readonly ComponentResourceKey MelmedexLineSmallLineThicknessLengthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MelmedexLineSmallLineThicknessLengthName);

        /// <summary>
        /// This value is the minimum width for the small preset.
        /// </summary>
        private static string MelmedexLineSmallMinWidthName => nameof(MelmedexLineSmallMinWidthKey);
        /// <summary>
        /// Gets the small value for the minimum width.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLine))]
        public static readonly ComponentResourceKey MelmedexLineSmallMinWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MelmedexLineSmallMinWidthName);

        /// <summary>
        /// This value is the minimum height for the small preset.
        /// </summary>
        private static string MelmedexLineSmallMinHeightName => nameof(MelmedexLineSmallMinHeightKey);
        /// <summary>
        /// Gets the small value for the minimum height.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLine))]
        public static readonly ComponentResourceKey MelmedexLineSmallMinHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MelmedexLineSmallMinHeightName);

        /// <summary>
        /// This value is the line thickness for the medium preset.
        /// </summary>
        private static string MelmedexLineMediumLineThicknessLengthName => nameof(MelmedexLineMediumLineThicknessLengthKey);
        /// <summary>
        /// Gets the medium value for the line thickness.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLine))]
        public static readonly ComponentResourceKey MelmedexLineMediumLineThicknessLengthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MelmedexLineMediumLineThicknessLengthName);

        /// <summary>
        /// This value is the minimum width for the medium preset.
        /// </summary>
        private static string MelmedexLineMediumMinWidthName => nameof(MelmedexLineMediumMinWidthKey);
        /// <summary>
        /// Gets the medium value for the minimum width.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLine))]
        public static readonly ComponentResourceKey MelmedexLineMediumMinWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MelmedexLineMediumMinWidthName);

        /// <summary>
        /// This value is the minimum height for the medium preset.
        /// </summary>
        private static string MelmedexLineMediumMinHeightName => nameof(MelmedexLineMediumMinHeightKey);
        /// <summary>
        /// Gets the medium value for the minimum height.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLine))]
        public static readonly ComponentResourceKey MelmedexLineMediumMinHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MelmedexLineMediumMinHeightName);

        /// <summary>
        /// This value is the line thickness for the large preset.
        /// </summary>
        private static string MelmedexLineLargeLineThicknessLengthName => nameof(MelmedexLineLargeLineThicknessLengthKey);
        /// <summary>
        /// Gets the large value for the line thickness.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLine))]
        public static readonly ComponentResourceKey MelmedexLineLargeLineThicknessLengthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MelmedexLineLargeLineThicknessLengthName);

        /// <summary>
        /// This value is the minimum width for the large preset.
        /// </summary>
        private static string MelmedexLineLargeMinWidthName => nameof(MelmedexLineLargeMinWidthKey);
        /// <summary>
        /// Gets the large value for the minimum width.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLine))]
        public static readonly ComponentResourceKey MelmedexLineLargeMinWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MelmedexLineLargeMinWidthName);

        /// <summary>
        /// This value is the minimum height for the large preset.
        /// </summary>
        private static string MelmedexLineLargeMinHeightName => nameof(MelmedexLineLargeMinHeightKey);
        /// <summary>
        /// Gets the large value for the minimum height.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLine))]
        public static readonly ComponentResourceKey MelmedexLineLargeMinHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MelmedexLineLargeMinHeightName);

        /// <summary>
        /// This line thickness belongs to the legend. It is independent of the MelmedexLine
        /// presets, despite the shared summary wording.
        /// </summary>
        private static string LegendThicknessLengthName => nameof(LegendThicknessLengthKey);
        /// <summary>
        /// Gets the default value for the line thickness.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLegend))]
        public static readonly ComponentResourceKey LegendThicknessLengthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), LegendThicknessLengthName);

        /// <summary>
        /// This minimum length applies only to the color picker slider, not to the general slider.
        /// </summary>
        private static string RedGreenBlueSliderMinLengthName => nameof(RedGreenBlueSliderMinLengthKey);
        /// <summary>
        /// Gets the value for the Red Green Blue Slider MinLength
        /// </summary>
        [AssociatedControls(typeof(MelmedexRedGreenBluePickerSlider))]
        public static readonly ComponentResourceKey RedGreenBlueSliderMinLengthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), RedGreenBlueSliderMinLengthName);

        /// <summary>
        /// This value is a minimum width for the spherical heatmap.
        /// </summary>
        private static string SphericalHeatmapMinWidthName => nameof(SphericalHeatmapMinWidthKey);
        /// <summary>
        /// Gets the default value for the minimum width.
        /// </summary>
        [AssociatedControls(typeof(MelmedexSphericalHeatmap))]
        public static readonly ComponentResourceKey SphericalHeatmapMinWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), SphericalHeatmapMinWidthName);

        /// <summary>
        /// This value is the inner bullet size of the radio button. It is kept separate from
        /// BulletSizeKey, which sizes the outer bullet.
        /// </summary>
        private static string RadioButtonInnerBulletSizeName => nameof(RadioButtonInnerBulletSizeKey);
        /// <summary>
        /// Gets the size for MelmedexBullet inside the MelmedexRadioButton
        /// </summary>
        [AssociatedControls(typeof(MelmedexRadioButton))]
        public static readonly ComponentResourceKey RadioButtonInnerBulletSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), RadioButtonInnerBulletSizeName);

        /// <summary>
        /// One minimum width is shared by the text box, the numeric text box and the combo box.
        /// </summary>
        private static string InputMinWidthName => nameof(InputMinWidthKey);
        /// <summary>
        /// Gets the minimum width for the textboxes
        /// </summary>
        [AssociatedControls(typeof(MelmedexTextBox), typeof(MelmedexNumericTextBox), typeof(MelmedexComboBox))]
        public static readonly ComponentResourceKey InputMinWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), InputMinWidthName);

        /// <summary>
        /// This value is the underline thickness. It is shared by the same three input controls.
        /// </summary>
        private static string InputUnderlineHeightName => nameof(InputUnderlineHeightKey);
        /// <summary>
        /// Gets the height of the unterline text boxes
        /// </summary>
        [AssociatedControls(typeof(MelmedexTextBox), typeof(MelmedexNumericTextBox), typeof(MelmedexComboBox))]
        public static readonly ComponentResourceKey InputUnderlineHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), InputUnderlineHeightName);

        /// <summary>
        /// This value is the distance of the underline from the input. It is shared by the same
        /// three controls as the underline height.
        /// </summary>
        private static string InputUnderlineOffsetName => nameof(InputUnderlineOffsetKey);
        /// <summary>
        /// Gets the offset for the underline text boxes
        /// </summary>
        [AssociatedControls(typeof(MelmedexTextBox), typeof(MelmedexNumericTextBox), typeof(MelmedexComboBox))]
        public static readonly ComponentResourceKey InputUnderlineOffsetKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), InputUnderlineOffsetName);

        /// <summary>
        /// This value is a 0 to 1 opacity for the selection overlay. Higher values hide more of the
        /// text beneath the overlay.
        /// </summary>
        private static string InputFocusedNoteSelectionOpacityName => nameof(InputFocusedNoteSelectionOpacityKey);
        /// <summary>
        /// Gets the selection overlay opacity for the focused note selection highlight overlay
        /// </summary>
        [AssociatedControls(typeof(MelmedexTextBox))]
        public static readonly ComponentResourceKey InputFocusedNoteSelectionOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), InputFocusedNoteSelectionOpacityName);

        /// <summary>
        /// This value is a 0 to 1 opacity applied to a disabled image.
        /// </summary>
        private static string ImageDisabledOpacityName => nameof(ImageDisabledOpacityKey);
        /// <summary>
        /// Gets the opacity for the disabled image
        /// </summary>
        [AssociatedControls(typeof(MelmedexImage))]
        public static readonly ComponentResourceKey ImageDisabledOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ImageDisabledOpacityName);

        /// <summary>
        /// One heading size is shared by the tab item, the tab control and the ribbon.
        /// </summary>
        private static string HeadingFontSizeName => nameof(HeadingFontSizeKey);
        /// <summary>
        /// Gets the Heading FontSize value
        /// </summary>
        [AssociatedControls(typeof(MelmedexTabItem), typeof(MelmedexTabControl), typeof(MelmedexRibbon))]
        public static readonly ComponentResourceKey HeadingFontSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), HeadingFontSizeName);

        /// <summary>
        /// This caption size is shared by the same three controls as the heading size.
        /// </summary>
        private static string CaptionFontSizeName => nameof(CaptionFontSizeKey);
        /// <summary>
        /// Gets the Caption FontSize value.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTabItem), typeof(MelmedexTabControl), typeof(MelmedexRibbon))]
        public static readonly ComponentResourceKey CaptionFontSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), CaptionFontSizeName);

        /// <summary>
        /// This key is one of three separate font sizes for text shown in the window chrome:
        /// version, display name and title.
        /// </summary>
        private static string WindowVersionFontSizeName => nameof(WindowVersionFontSizeKey);
        /// <summary>
        /// Gets the Font size of the Version text displayed in the Chrome.
        /// </summary>
        [AssociatedControls(typeof(MelmedexWindow))]
        public static readonly ComponentResourceKey WindowVersionFontSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), WindowVersionFontSizeName);

        /// <summary>
        /// This value is the font size of the display name text in the window chrome.
        /// </summary>
        private static string WindowDisplayNameFontSizeName => nameof(WindowDisplayNameFontSizeKey);
        /// <summary>
        /// Gets the Font size of the DisplayName text displayed in the Chrome.
        /// </summary>
        [AssociatedControls(typeof(MelmedexWindow))]
        public static readonly ComponentResourceKey WindowDisplayNameFontSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), WindowDisplayNameFontSizeName);

        /// <summary>
        /// This value is the font size of the title text in the window chrome.
        /// </summary>
        private static string WindowTitleFontSizeName => nameof(WindowTitleFontSizeKey);
        /// <summary>
        /// Gets the Font size of the Title text displayed in the Chrome.
        /// </summary>
        [AssociatedControls(typeof(MelmedexWindow))]
        public static readonly ComponentResourceKey WindowTitleFontSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), WindowTitleFontSizeName);

        /// <summary>
        /// This single value sizes the scroll bar's cross-axis dimension.
        /// </summary>
        private static string ScrollBarSizeName => nameof(ScrollBarSizeKey);
        /// <summary>
        /// Gets the Size of the ScrollBar.
        /// </summary>
        [AssociatedControls(typeof(MelmedexScrollBar))]
        public static readonly ComponentResourceKey ScrollBarSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ScrollBarSizeName);

        /// <summary>
        /// This font size applies only while an item is selected. The size change can shift the
        /// layout of neighbouring items.
        /// </summary>
        private static string ScrollBoxItemSelectedFontSizeName => nameof(ScrollBoxItemSelectedFontSizeKey);
        /// <summary>
        /// Gets the Font size of the ScrollBoxItem when selected.
        /// </summary>
        [AssociatedControls(typeof(MelmedexScrollBoxItem))]
        public static readonly ComponentResourceKey ScrollBoxItemSelectedFontSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ScrollBoxItemSelectedFontSizeName);

        /// <summary>
        /// This value is the size of the validation frame image.
        /// </summary>
        private static string ValidationFrameImageSizeName => nameof(ValidationFrameImageSizeKey);
        /// <summary>
        /// Gets the Image Size of the Valdiation Frame
        /// </summary>
        [AssociatedControls(typeof(MelmedexValidationFrame))]
        public static readonly ComponentResourceKey ValidationFrameImageSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ValidationFrameImageSizeName);

        /// <summary>
        /// This value is the font size of the percentage text. It should fit within the percentage
        /// width and height keys below.
        /// </summary>
        private static string ProgressBarPercentageFontSizeName => nameof(ProgressBarPercentageFontSizeKey);
        /// <summary>
        /// Gets the Font size of the ProgressBar Percentage Text
        /// </summary>
        [AssociatedControls(typeof(MelmedexProgressBar))]
        public static readonly ComponentResourceKey ProgressBarPercentageFontSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ProgressBarPercentageFontSizeName);

        /// <summary>
        /// This value is a fixed height for the percentage text area. Text taller than this value
        /// may be clipped.
        /// </summary>
        private static string ProgressBarPercentageHeightSizeName => nameof(ProgressBarPercentageHeightSizeKey);
        /// <summary>
        /// Gets the Height of the ProgressBar Percentage Text
        /// </summary>
        [AssociatedControls(typeof(MelmedexProgressBar))]
        public static readonly ComponentResourceKey ProgressBarPercentageHeightSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ProgressBarPercentageHeightSizeName);

        /// <summary>
        /// This value is a fixed width for the percentage text area. It needs to fit the widest
        /// text, such as 100%.
        /// </summary>
        private static string ProgressBarPercentageWidthSizeName => nameof(ProgressBarPercentageWidthSizeKey);
        /// <summary>
        /// Gets the Width of the ProgressBar Percentage Text
        /// </summary>
        [AssociatedControls(typeof(MelmedexProgressBar))]
        public static readonly ComponentResourceKey ProgressBarPercentageWidthSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ProgressBarPercentageWidthSizeName);

        /// <summary>
        /// One font size is shared by five button-like controls, including the split and dropdown
        /// variants.
        /// </summary>
        private static string ButtonEmphasisFontSizeName => nameof(ButtonEmphasisFontSizeKey);
        /// <summary>
        /// Gets the font size for MelmedexButton.
        /// </summary>
        [AssociatedControls(typeof(MelmedexButton), typeof(MelmedexDropdownButton), typeof(MelmedexDropdownSlider), typeof(MelmedexThreeStateButton), typeof(MelmedexSplitButton))]
        public static readonly ComponentResourceKey ButtonEmphasisFontSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ButtonEmphasisFontSizeName);

        /// <summary>
        /// This font size is shared by the context menu and its menu items.
        /// </summary>
        private static string MenuItemEmphasisFontSizeName => nameof(MenuItemEmphasisFontSizeKey);
        /// <summary>
        /// Gets the font size for MelmedexMenuItem.
        /// </summary>
        [AssociatedControls(typeof(MelmedexContextMenu), typeof(MelmedexMenuItem))]
        public static readonly ComponentResourceKey MenuItemEmphasisFontSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MenuItemEmphasisFontSizeName);

        /// <summary>
        /// This font size applies only to column headers.
        /// </summary>
        private static string DataGridHeaderFontSizeName => nameof(DataGridHeaderFontSizeKey);
        /// <summary>
        /// Gets the font size for MelmedexDataGrid column headers.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDataGrid))]
        public static readonly ComponentResourceKey DataGridHeaderFontSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), DataGridHeaderFontSizeName);

        /// <summary>
        /// This value is the minimum row header height for the tabular input grid.
        /// </summary>
        private static string TabularInputDataGridRowHeaderMinHeightName => nameof(TabularInputDataGridRowHeaderMinHeightKey);
        /// <summary>
        /// Gets the minimum height for GridView row headers
        /// </summary>
        [AssociatedControls(typeof(MelmedexTabularInputDataGrid))]
        public static readonly ComponentResourceKey TabularInputDataGridRowHeaderMinHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), TabularInputDataGridRowHeaderMinHeightName);

        /// <summary>
        /// This value is the stroke width of the tree view leader lines.
        /// </summary>
        private static string TreeViewLeaderLinesStrokeWidthName => nameof(TreeViewLeaderLinesStrokeWidthKey);
        /// <summary>
        /// Gets the Strokewidth for the TreeView-Leaderlines
        /// </summary>
        [AssociatedControls(typeof(MelmedexVirtualizedTreeView))]
        public static readonly ComponentResourceKey TreeViewLeaderLinesStrokeWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), TreeViewLeaderLinesStrokeWidthName);

        /// <summary>
        /// This value is a 0 to 1 opacity applied while an item is dragged. It is tagged to
        /// MelmedexImage, so themes override it together with that control.
        /// </summary>
        private static string DragDropItemDraggingOpacityName => nameof(DragDropItemDraggingOpacityKey);
        /// <summary>
        /// Gets the Opacity for the DragDropItem while Dragging
        /// </summary>
        [AssociatedControls(typeof(MelmedexImage))]
        public static readonly ComponentResourceKey DragDropItemDraggingOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), DragDropItemDraggingOpacityName);

        /// <summary>
        /// This value is the size of the custom image in a drop site item.
        /// </summary>
        private static string DropSiteItemCustomImageSizeName => nameof(DropSiteItemCustomImageSizeKey);
        /// <summary>
        /// Gets the CustomImage Size of the DropSiteItem
        /// </summary>
        [AssociatedControls(typeof(MelmedexDropSiteItem))]
        public static readonly ComponentResourceKey DropSiteItemCustomImageSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), DropSiteItemCustomImageSizeName);

        /// <summary>
        /// This value is the font size of a drop site item.
        /// </summary>
        private static string DropSiteItemFontSizeName => nameof(DropSiteItemFontSizeKey);
        /// <summary>
        /// Gets the FontSize of the DropSiteItem
        /// </summary>
        [AssociatedControls(typeof(MelmedexDropSiteItem))]
        public static readonly ComponentResourceKey DropSiteItemFontSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), DropSiteItemFontSizeName);

        /// <summary>
        /// This font size applies to MelmedexTextBlock when it is in an active state.
        /// </summary>
        private static string ActiveFontSizeName => nameof(ActiveFontSizeKey);
        /// <summary>
        /// Gets the Active FontSize
        /// </summary>
        [AssociatedControls(typeof(MelmedexTextBlock))]
        public static readonly ComponentResourceKey ActiveFontSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ActiveFontSizeName);

        /// <summary>
        /// This value is a 0 to 1 opacity used while a tree node is being edited.
        /// </summary>
        private static string TreeNodeSemiTransparentOpacityName => nameof(TreeNodeSemiTransparentOpacityKey);
        /// <summary>
        /// The opacity value for a TreeNode when IsEditing is true
        /// </summary>
        [AssociatedControls(typeof(MelmedexTreeNode))]
        public static readonly ComponentResourceKey TreeNodeSemiTransparentOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), TreeNodeSemiTransparentOpacityName);

        /// <summary>
        /// This value is a 0 to 1 opacity for a disabled tree node. It is separate from the editing
        /// opacity.
        /// </summary>
        private static string TreeNodeDisabledOpacityName => nameof(TreeNodeDisabledOpacityKey);
        /// <summary>
        /// Gets the opacity for the disabled Treenode.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTreeNode))]
        public static readonly ComponentResourceKey TreeNodeDisabledOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), TreeNodeDisabledOpacityName);

        /// <summary>
        /// This opacity applies only to unselected tab items in the subtle theme.
        /// </summary>
        private static string TabItemSubtleUnselectedOpacityName => nameof(TabItemSubtleUnselectedOpacityKey);
        /// <summary>
        /// Gets the Opacity for an unselected TabItem in the Subtle Theme
        /// </summary>
        [AssociatedControls(typeof(MelmedexTabItem))]
        public static readonly ComponentResourceKey TabItemSubtleUnselectedOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), TabItemSubtleUnselectedOpacityName);

        /// <summary>
        /// This key is the first of the tile gallery size keys. Selected and unselected tiles have
        /// separate width, height and icon width values.
        /// </summary>
        private static string MelmedexTileGallerySelectedTileHeightName => nameof(MelmedexTileGallerySelectedTileHeightKey);
        /// <summary>
        /// Gets the selected tile height
        /// </summary>
        [AssociatedControls(typeof(MelmedexTileGallery))]
        public static readonly ComponentResourceKey MelmedexTileGallerySelectedTileHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MelmedexTileGallerySelectedTileHeightName);

        /// <summary>
        /// This value is the width of the selected tile.
        /// </summary>
        private static string MelmedexTileGallerySelectedTileWidthName => nameof(MelmedexTileGallerySelectedTileWidthKey);
        /// <summary>
        /// Gets the selected tile width
        /// </summary>
        [AssociatedControls(typeof(MelmedexTileGallery))]
        public static readonly ComponentResourceKey MelmedexTileGallerySelectedTileWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MelmedexTileGallerySelectedTileWidthName);

        /// <summary>
        /// This value is the icon width inside the selected tile. It should not exceed the selected
        /// tile's width.
        /// </summary>
        private static string MelmedexTileGallerySelectedTileIconWidthName => nameof(MelmedexTileGallerySelectedTileIconWidthKey);
        /// <summary>
        /// Gets the width of the icon in the selected tile.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTileGallery))]
        public static readonly ComponentResourceKey MelmedexTileGallerySelectedTileIconWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MelmedexTileGallerySelectedTileIconWidthName);

        /// <summary>
        /// This value is the height of an unselected tile.
        /// </summary>
        private static string MelmedexTileGalleryTileHeightName => nameof(MelmedexTileGalleryTileHeightKey);
        /// <summary>
        /// Gets the height of unselected tiles.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTileGallery))]
        public static readonly ComponentResourceKey MelmedexTileGalleryTileHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MelmedexTileGalleryTileHeightName);

        /// <summary>
        /// This value is the icon width inside an unselected tile. It should not exceed
        /// MelmedexTileGalleryTileWidthKey.
        /// </summary>
        private static string MelmedexTileGalleryTileIconWidthName => nameof(MelmedexTileGalleryTileIconWidthKey);
        /// <summary>
        /// Gets the width of the icon in unselected tiles.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTileGallery))]
        public static readonly ComponentResourceKey MelmedexTileGalleryTileIconWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MelmedexTileGalleryTileIconWidthName);

        /// <summary>
        /// This value is the width of an unselected tile.
        /// </summary>
        private static string MelmedexTileGalleryTileWidthName => nameof(MelmedexTileGalleryTileWidthKey);
        /// <summary>
        /// Gets the width of unselected tiles.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTileGallery))]
        public static readonly ComponentResourceKey MelmedexTileGalleryTileWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MelmedexTileGalleryTileWidthName);

        /// <summary>
        /// This value is the header height of a selected tile. It should fit inside the selected
        /// tile height.
        /// </summary>
        private static string MelmedexTileGallerySelectedTileHeaderHeightName => nameof(MelmedexTileGallerySelectedTileHeaderHeightKey);
        /// <summary>
        /// Gets the header height for selected tiles.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTileGallery))]
        public static readonly ComponentResourceKey MelmedexTileGallerySelectedTileHeaderHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MelmedexTileGallerySelectedTileHeaderHeightName);

        /// <summary>
        /// This image size is shared by the gallery and its items.
        /// </summary>
        private static string MelmedexTileGalleryImageSizeName => nameof(MelmedexTileGalleryImageSizeKey);
        /// <summary>
        /// Gets the size of the images in gallery items.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTileGallery), typeof(MelmedexTileGalleryItem))]
        public static readonly ComponentResourceKey MelmedexTileGalleryImageSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MelmedexTileGalleryImageSizeName);

        /// <summary>
        /// This value is a 0 to 1 background image opacity for gallery items in their normal state.
        /// </summary>
        private static string MelmedexTileGalleryItemBackgroundImageOpacityName => nameof(MelmedexTileGalleryItemBackgroundImageOpacityKey);
        /// <summary>
        /// Gets the opacity for the background image.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTileGallery), typeof(MelmedexTileGalleryItem))]
        public static readonly ComponentResourceKey MelmedexTileGalleryItemBackgroundImageOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MelmedexTileGalleryItemBackgroundImageOpacityName);

        /// <summary>
        /// This value is the background image opacity for a selected item. A theme would normally
        /// make it differ from the unselected value so that selection stays visible.
        /// </summary>
        private static string MelmedexTileGalleryItemSelectedBackgroundImageOpacityName => nameof(MelmedexTileGalleryItemSelectedBackgroundImageOpacityKey);
        /// <summary>
        /// Gets the highlight opacity of the background image when an item is selected.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTileGallery), typeof(MelmedexTileGalleryItem))]
        public static readonly ComponentResourceKey MelmedexTileGalleryItemSelectedBackgroundImageOpacityKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), MelmedexTileGalleryItemSelectedBackgroundImageOpacityName);

        /// <summary>
        /// This value caps the mentions container height.
        /// </summary>
        private static string RichTextBoxMentionsMaxHeightName => nameof(RichTextBoxMentionsMaxHeightKey);
        /// <summary>
        /// Gets the maximum height for the mentions container.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRichTextBox))]
        public static readonly ComponentResourceKey RichTextBoxMentionsMaxHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), RichTextBoxMentionsMaxHeightName);

        /// <summary>
        /// This value is the minimum width of the mentions container.
        /// </summary>
        private static string RichTextBoxMentionsMinWidthName => nameof(RichTextBoxMentionsMinWidthKey);
        /// <summary>
        /// Gets the minimum width for the mentions container.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRichTextBox))]
        public static readonly ComponentResourceKey RichTextBoxMentionsMinWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), RichTextBoxMentionsMinWidthName);

        /// <summary>
        /// This value is the font size of the mentions count text.
        /// </summary>
        private static string RichTextBoxMentionsCountTextFontSizeName => nameof(RichTextBoxMentionsCountTextFontSizeKey);
        /// <summary>
        /// Gets the font size for the mentions count text.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRichTextBox))]
        public static readonly ComponentResourceKey RichTextBoxMentionsCountTextFontSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), RichTextBoxMentionsCountTextFontSizeName);

        /// <summary>
        /// This value is a delay in milliseconds, stored as a double because every value in this
        /// class must be a double. For example, 300 waits 0.3 seconds before suggestions load. A
        /// value of 0 means no wait.
        /// </summary>
        private static string RichTextBoxMentionsDelayTimeName => nameof(RichTextBoxMentionsDelayTimeKey);
        /// <summary>
        /// Gets the delay time in milliseconds before loading mention suggestions.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRichTextBox))]
        public static readonly ComponentResourceKey RichTextBoxMentionsDelayTimeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), RichTextBoxMentionsDelayTimeName);

        /// <summary>
        /// This value is the font size of a comment's update time text.
        /// </summary>
        private static string CommentUpdateTimeFontSizeName => nameof(CommentUpdateTimeFontSizeKey);
        /// <summary>
        /// Gets the font size for the update time text.
        /// </summary>
        [AssociatedControls(typeof(MelmedexComment))]
        public static readonly ComponentResourceKey CommentUpdateTimeFontSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), CommentUpdateTimeFontSizeName);

        /// <summary>
        /// This value is a delay in milliseconds before email suggestions load. It is stored as a
        /// double like the mentions delay.
        /// </summary>
        private static string EmailTextBoxSuggestionsDelayTimeName => nameof(EmailTextBoxSuggestionsDelayTimeKey);
        /// <summary>
        /// Gets the delay time in milliseconds before loading suggestions.
        /// </summary>
        [AssociatedControls(typeof(MelmedexEmailTextBox))]
        public static readonly ComponentResourceKey EmailTextBoxSuggestionsDelayTimeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), EmailTextBoxSuggestionsDelayTimeName);

        /// <summary>
        /// This value caps the height of the email suggestions container.
        /// </summary>
        private static string EmailTextBoxSuggestionsMaxHeightName => nameof(EmailTextBoxSuggestionsMaxHeightKey);
        /// <summary>
        /// Gets the maximum height for the suggestions container.
        /// </summary>
        [AssociatedControls(typeof(MelmedexEmailTextBox))]
        public static readonly ComponentResourceKey EmailTextBoxSuggestionsMaxHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), EmailTextBoxSuggestionsMaxHeightName);

        /// <summary>
        /// This value is the minimum width of the email suggestions container.
        /// </summary>
        private static string EmailTextBoxSuggestionsMinWidthName => nameof(EmailTextBoxSuggestionsMinWidthKey);
        /// <summary>
        /// Gets the minimum width for the suggestions container.
        /// </summary>
        [AssociatedControls(typeof(MelmedexEmailTextBox))]
        public static readonly ComponentResourceKey EmailTextBoxSuggestionsMinWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), EmailTextBoxSuggestionsMinWidthName);

        /// <summary>
        /// This value is the minimum height of the draft area.
        /// </summary>
        private static string ThreadListDraftMinHeightName => nameof(ThreadListDraftMinHeightKey);
        /// <summary>
        /// Gets the minimum height of the comment draft area.
        /// </summary>
        [AssociatedControls(typeof(MelmedexThreadList))]
        public static readonly ComponentResourceKey ThreadListDraftMinHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ThreadListDraftMinHeightName);

        /// <summary>
        /// This value is the minimum width of the thread list.
        /// </summary>
        private static string ThreadListMinWidthName => nameof(ThreadListMinWidthKey);
        /// <summary>
        /// Gets the minumum width of a thread list.
        /// </summary>
        [AssociatedControls(typeof(MelmedexThreadList))]
        public static readonly ComponentResourceKey ThreadListMinWidthKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ThreadListMinWidthName);

        /// <summary>
        /// This value is the minimum height of the thread list.
        /// </summary>
        private static string ThreadListMinHeightName => nameof(ThreadListMinHeightKey);
        /// <summary>
        /// Gets the minimum height of a comment list.
        /// </summary>
        [AssociatedControls(typeof(MelmedexThreadList))]
        public static readonly ComponentResourceKey ThreadListMinHeightKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), ThreadListMinHeightName);

        /// <summary>
        /// This value is the font size for the user name text.
        /// </summary>
        private static string UserFontSizeName => nameof(UserFontSizeKey);
        /// <summary>
        /// Gets the font size for the user name text.
        /// </summary>
        [AssociatedControls(typeof(MelmedexUser))]
        public static readonly ComponentResourceKey UserFontSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), UserFontSizeName);

        /// <summary>
        /// This value is the font size for the user email text. It is separate from the name size.
        /// </summary>
        private static string UserEmailFontSizeName => nameof(UserEmailFontSizeKey);
        /// <summary>
        /// Gets the font size for the user email text.
        /// </summary>
        [AssociatedControls(typeof(MelmedexUser))]
        public static readonly ComponentResourceKey UserEmailFontSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), UserEmailFontSizeName);

        /// <summary>
        /// This cutout size is the diameter that both triangle width factors below are measured
        /// against.
        /// </summary>
        private static string FlyoutLayoutCutoutSizeName => nameof(FlyoutLayoutCutoutSizeKey);
        /// <summary>
        /// This key has no summary. Its value is the base that the triangle factor keys multiply.
        /// Changing it therefore rescales both triangles.
        /// </summary>
        [AssociatedControls(typeof(MelmedexFlyoutLayout))]
        public static readonly ComponentResourceKey FlyoutLayoutCutoutSizeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), FlyoutLayoutCutoutSizeName);

        /// <summary>
        /// This value is a multiplier, not a length. For example, a factor of 0.5 with a cutout
        /// diameter of 40 gives a triangle width of 20.
        /// </summary>
        private static string FlyoutLayoutDefaultTriangleWidthFactorName => nameof(FlyoutLayoutDefaultTriangleWidthFactorKey);
        /// <summary>
        /// Gets the dafault triangle width factor relative to the flyout cutout diameter.
        /// </summary>
        [AssociatedControls(typeof(MelmedexFlyoutLayout))]
        public static readonly ComponentResourceKey FlyoutLayoutDefaultTriangleWidthFactorKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), FlyoutLayoutDefaultTriangleWidthFactorName);

        /// <summary>
        /// This is the comment variant of the triangle factor, applied to the same cutout diameter.
        /// For example, a factor of 0.25 with a diameter of 40 gives a width of 10.
        /// </summary>
        private static string FlyoutLayoutCommentTriangleWidthFactorName => nameof(FlyoutLayoutCommentTriangleWidthFactorKey);
        /// <summary>
        /// Gets the comment triangle width factor relative to the flyout cutout diameter
        /// </summary>
        [AssociatedControls(typeof(MelmedexFlyoutLayout))]
        public static readonly ComponentResourceKey FlyoutLayoutCommentTriangleWidthFactorKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), FlyoutLayoutCommentTriangleWidthFactorName);
    }
}
