using System;
using Melmedex.Toolkit.Common.Extensions;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Background animations that pulse to signal info, warning or error.
    /// </summary>
    public enum OptionBackgroundAnimation
    {
        None,

        InfoPulse,

        WarningPulse,

        ErrorPulse,

        Normal = None
    }

    public enum OptionButtonClickMode
    {
        MouseUp,

        MouseDown,

        Release = MouseUp
    }

    /// <summary>
    /// A member marked with AssociatedData carries a resource key; a member without it has no
    /// associated data.
    /// </summary>
    public enum OptionButtonTextType
    {
        Default,

        [AssociatedData("Toolbar_MediumDarkBlue")]
        Emphasis
    }

    /// <summary>
    /// The order of members sets their numeric values, so inserting a member anywhere but the end
    /// changes the number behind every later member.
    /// </summary>
    public enum OptionButtonTreatment
    {
        Default,

        Outline,

        OutlineAndBackground,

        Background,

        [AssociatedData("Toolbar_Orange")]
        Emphasis,

        StrongBorder,

        GradientBackground,

        GradientWithSolidBottomBarBackground,

        MedLevelWarning,

        HighLevelWarning,

        EmphasizedMedLevelWarning,

        EmphasizedHighLevelWarning,

        TitleBar,

        DefaultAction,

        [AssociatedData("Welcome_MediumLightBlue")]
        WelcomeScreenDefault,

        [AssociatedData("Welcome_BlueOutline")]
        WelcomeScreenOutline,

        [AssociatedData("Welcome_MediumYellowOutline")]
        WelcomeScreenOutlineAndBackground,

        [AssociatedData("Welcome_MediumPinkOutline")]
        WelcomeScreenBackground,

        [AssociatedData("Welcome_DarkPinkOutline")]
        WelcomeScreenEmphasis,

        Note,

        Tile,

        Close,

        UserFlyout,

        CloseButton = Close
    }

    public enum OptionContextMenuTextType
    {
        Default,

        [AssociatedData("Welcome_MediumLightBlue")]
        Emphasis
    }

    public enum OptionContextMenuTreatment
    {
        Default,

        [AssociatedData("Welcome_MediumLightBlue")]
        WelcomeScreenDefault
    }

    /// <summary>
    /// Values are milliseconds; for example Short is 250 ms, a quarter second. Default is an alias
    /// of None, so it means no delay, and the two compare equal.
    /// </summary>
    public enum OptionDelay
    {
        None = 0,

        Brief = 100,

        Short = 250,

        Medium = 500,

        Long = 750,

        VeryLong = 1000,

        ExtremelyLong = 1500,

        Prolonged = 2000,

        Default = None
    }

    public enum OptionDragDropItemSelectionTreatment
    {
        None,
        Text,
        Tree
    }

    public enum OptionDropdownSliderUpdateMode
    {
        Continuous,
        Released
    }

    /// <summary>
    /// Unlike OptionDelay, these values are levels rather than times, and Default is a separate
    /// value, 3, not an alias.
    /// </summary>
    public enum OptionDuration
    {
        None = 0,

        Short = 1,

        Long = 2,

        Default = 3,

        Medium = 4
    }

    public enum OptionExpanderTreatment
    {
        Default,
        DefaultButtonTreatmentWithAnimation,
        Error,

        [AssociatedData("DarkBlue_Text")]
        ItalicizedHeader,
        ItalicizedContent,
        ItalicizedNonEmphasis,

        PanelHeader
    }

    public enum OptionFileButtonType
    {
        Open,

        Save
    }

    public enum OptionFlyoutTreatment
    {
        Default,

        Note,

        Outline,

        Callout,

        CalloutOutline,

        Comment,

        Full
    }

    public enum OptionHaloButtonShape
    {
        Default,
        Ellipse,
        UpperEllipse
    }

    public enum OptionHaloButtonSize
    {
        Default,

        Small,

        Medium
    }

    public enum OptionHaloSeparation
    {
        Default,

        None,

        SmallContracting
    }

    public enum OptionHaloSize
    {
        Default,

        [AssociatedData("Melmedex_HaloUI_SmallerSize")]
        Smaller,

        [AssociatedData("Melmedex_HaloUI_SmallSize")]
        Small,

        [AssociatedData("Melmedex_HaloUI_MediumSize")]
        Medium
    }

    public enum OptionHaloType
    {
        Default,

        Full,

        UpperHalf,

        UpperQuarter
    }

    public enum OptionHorizontalAlignment
    {
        Left,

        Center,

        Right,

        Stretch
    }

    /// <summary>
    /// Bottom is first, so default(OptionHorizontalScrollPosition) is Bottom.
    /// </summary>
    public enum OptionHorizontalScrollPosition
    {
        Bottom,
        Top
    }

    /// <summary>
    /// The numbers are pixel sizes; for example Medium is 32, so a 32 by 32 image. Undefined is 0,
    /// which is also the value of default(OptionImageSize).
    /// </summary>
    public enum OptionImageSize
    {
        [AssociatedData("Melmedex_ImageSize_Tiny")]
        Tiny = 8,

        [AssociatedData("Melmedex_ImageSize_Smallest")]
        Smallest = 16,

        [AssociatedData("Melmedex_ImageSize_Smaller")]
        Smaller = 24,

        [AssociatedData("Melmedex_ImageSize_Small")]
        Small = 28,

        [AssociatedData("Melmedex_ImageSize_Medium")]
        Medium = 32,

        [AssociatedData("Melmedex_ImageSize_Large")]
        Large = 48,

        [AssociatedData("Melmedex_ImageSize_Larger")]
        Larger = 64,

        [AssociatedData("Melmedex_ImageSize_Largest")]
        Largest = 96,

        Undefined = 0,

        None = Undefined,

        Automatic = Undefined,

        Size16 = Smallest,

        Size16X16 = Smallest,

        Size24X24 = Smaller,

        Size28 = Small,

        Size28X28 = Small,

        Size32X32 = Medium,

        MediumMedium = Medium,
        // The tool guide's and the command tooltip's spellings: 24 px, and the medium image.
        Large_24x24 = Smaller,
        MediumImA = Medium
    }

    public enum OptionImageSizeConstraint
    {
        WidthAndHeight,
        Width,
        Height,

        BothWidthAndHeight = WidthAndHeight,
        FixedWidthHeight = WidthAndHeight,
        FixedWidth = Width,
        FixedHeight = Height
    }

    public enum OptionIndicatorTreatment
    {
        Default,

        Predominant
    }

    public enum OptionLabelTreatment
    {
        Default,

        Passing,

        Failing,

        Warning,

        Rainbow
    }

    public enum OptionLabelType
    {
        Text,

        Heading,

        Caption,

        ItalicizedContent,

        Active,

        /// <summary>
        /// The italicized content label under its short name.
        /// </summary>
        Italic = ItalicizedContent
    }

    public enum OptionLayoutOrientation
    {
        Horizontal,

        Vertical,

        LeftToRight = Horizontal
    }

    public enum OptionLayoutPosition
    {
        Left,

        Top,

        Right,

        Bottom,

        Trailing = Right
    }

    /// <summary>
    /// Members map to resource keys with different names, for example Medium to the Thin key and
    /// Small to the TinyThick key. Default carries no key.
    /// </summary>
    public enum OptionLineSize
    {
        Default,

        [AssociatedData("Melmedex_LineSize_Thin")]
        Medium,

        [AssociatedData("Melmedex_LineSize_Thick")]
        Large,

        [AssociatedData("Melmedex_LineSize_TinyThick")]
        Small
    }

    /// <summary>
    /// Solid carries no data; each patterned type points through LineTypeHelper to a named path
    /// resource.
    /// </summary>
    public enum OptionLineType
    {
        Solid,

        [AssociatedData(
            "{xshp~xmlns; helper:Common.Helpers.LineTypeHelper} helper:LineTypeHelper.StringToPathData(Melmedex_ImageResource_ZigZag)")]
        ZigZag,

        [AssociatedData(
            "{xshp~xmlns; helper:Common.Helpers.LineTypeHelper} helper:LineTypeHelper.StringToPathData(Melmedex_ImageResource_Hidden)")]
        Hidden,

        [AssociatedData(
            "{xshp~xmlns; helper:Common.Helpers.LineTypeHelper} helper:LineTypeHelper.StringToPathData(Melmedex_ImageResource_Dashed)")]
        Dashed,

        [AssociatedData(
            "{xshp~xmlns; helper:Common.Helpers.LineTypeHelper} helper:LineTypeHelper.StringToPathData(Melmedex_ImageResource_Dotted)")]
        Dotted,

        [AssociatedData("{xshp~xmlns; helper:Common.Helpers.LineTypeHelper} helper:LineTypeHelper.StringToPathData(Melmedex_ImageResource_LongDashDotted)")]
        LongDashDotted,

        [AssociatedData("{xshp~xmlns; helper:Common.Helpers.LineTypeHelper} helper:LineTypeHelper.StringToPathData(Melmedex_ImageResource_LongDashDoubleDotted)")]
        LongDashDoubleDotted,

        [AssociatedData("{xshp~xmlns; helper:Common.Helpers.LineTypeHelper} helper:LineTypeHelper.StringToPathData(Melmedex_ImageResource_LongDashDefaultDash)")]
        LongDashDefaultDash,

        [AssociatedData("{xshp~xmlns; helper:Common.Helpers.LineTypeHelper} helper:LineTypeHelper.StringToPathData(Melmedex_ImageResource_LongDashDoubleDefaultDash)")]
        LongDashDoubleDefaultDash
    }

    public enum OptionMenuItemTreatment
    {
        Default,

        [AssociatedData("Welcome_MediumLightBlue")]
        WelcomeScreenDefault
    }

    /// <summary>
    /// Values are not contiguous: 0, 1, 5 to 7 and 11 are unused. Casting any of those numbers
    /// gives a value that matches no member.
    /// </summary>
    public enum OptionPlacementMode
    {
        /// <summary>
        /// If there is enough space on the screen, this control prefers the placement
        /// of the element at the bottom of the UIElement.
        /// Else, the control try to place the element on the opposit side 
        /// </summary>
        Bottom = 2,

        /// <summary>
        /// These members have no fallback rules stated here.
        /// </summary>
        Center = 3,

        /// <summary>
        /// If there is enough space on the screen, this control prefers 
        /// the placement of the PopUp at the right of the UIElement. 
        /// </summary>
        Right = 4,

        MousePoint = 8,

        /// <summary>
        /// If there is enough space on the screen, this control prefers 
        /// the placement of the PopUp at the left of the UIElement. 
        /// </summary>
        Left = 9,

        /// <summary>
        /// If there is enough space on the screen, this control prefers the placement
        /// of the element at the top of the UIElement.
        /// Else, the control try to place the element on the opposit side 
        /// </summary>
        Top = 10,

        BottomRight = 12,

        BottomLeft = 13,

        TopRight = 14,

        TopLeft = 15,

        BottomCentered = 16,

        RightCentered = 17,

        LeftCentered = 18,

        TopCentered = 19,

        /// <summary>
        /// The Force values name a side only; no fallback is stated for them here.
        /// </summary>
        ForceLeft = 20,

        ForceRight = 21,

        MouseRightButton = 22
    }

    public enum OptionReviewingMode
    {
        None,

        Viewer,

        Reviewer,

        Editor,

        Highlight,

        Warning,

        Error
    }

    /// <summary>
    /// Specifies whether scrollbar presence is allowed and how it should display when needed.
    /// This enumeration is generally used by <seealso cref="OptionsBaseViewModel.ScrollBarVisibility"/> property.
    /// This property restricts or tells Thermal Studio to show or hide the control's scrollbar.
    /// Default value is <see cref="Auto"/>, meaning show the scrollbar only when it's needed.
    /// </summary>
    public enum OptionScrollBarVisibility
    {
        /// <summary> Contents are not measured for any overflow, and no scrollbars are shown -- and no scrolling UI affordances are present. Contents are clipped at the container boundary. </summary>
        Disabled = 0,

        /// <summary> Content is measured for overflow, and scrollbars are shown only if overflow exists. </summary>
        Auto,

        /// <summary> Contents are clipped at the boundary of the container, with no scrollbars shown and no scrolling UI affordances present, but contents can be programmatically scrolled.</summary>
        Hidden,

        /// <summary> Content is not measured for overflow, scrollbars are displayed. Contents are clipped at container boundary and can be scrolled with drag gesture, mousewheel or scrollbars. </summary>
        Visible
    }

    /// <summary>
    /// Unlike OptionDelay, these are levels and not milliseconds. Default is an alias of Medium,
    /// which is 2.
    /// </summary>
    public enum OptionScrollBoxDelay
    {
        None = 0,

        Brief = 1,

        Medium = 2,

        Long = 3,

        Default = Medium,
    }

    public enum OptionSelectionMode
    {
        Single,

        Multiple,

        Extended
    }

    /// <summary>
    /// None comes last, so default(OptionSortDirection) is Ascending, not None.
    /// </summary>
    public enum OptionSortDirection
    {
        Ascending,

        Descending,

        None
    }

    public enum OptionSourceUpdatedMode
    {
        PropertyChanged,
        LostFocus,
        OnPropertyChanged = PropertyChanged
    }

    public enum OptionSparklineSliderDepth
    {
        Shallow,
        Medium,
        Deep,
        Small = Shallow,
        Large = Deep
    }

    public enum OptionSparklineSliderGradientMode
    {
        ValueOffsets,
        HeatmapByDepth
    }

    public enum OptionSparklineSliderOrientation
    {
        Top,
        Left,
        Right,
        Bottom
    }

    /// <summary>
    /// Describes how content is resized to fill its allocated space.
    /// </summary>
    public enum OptionStretch
    {
        /// <summary>
        /// Preserve the original size. 
        /// </summary>
        None,

        /// <summary>
        ///  Resize content to fill the destination dimensions. The aspect ratio might not be preserved.
        /// </summary>
        Fill,

        /// <summary>
        /// Resize the content to fit the destination dimensions while it preserves its native aspect ratio.
        /// </summary>
        Uniform,

        /// <summary>
        /// Resize content such that it fills the destination dimensions and its native aspect ratio is preserved, but crop the content if it does not fit the defined content area.
        /// </summary>
        UniformToFill
    }

    public enum OptionSweepDirection
    {
        Counterclockwise,

        Clockwise
    }

    public enum OptionTabClosePosition
    {
        TopRight,

        TopLeft,

        BottomRight,

        BottomLeft,

        None,

        TabItem,

        GroupBox,

        Window
    }

    public enum OptionTabControlBackgroundTreatment
    {
        Default,

        Transparent,

        CompleteTransparent,

        Windowed,

        Content,

        Casing
    }
    
    public enum OptionTabControlBorderTreatment
    {
        [AssociatedData("Wpf_OptionTabControlBorderTreatment_Transparent")]
        Transparent,

        [AssociatedData("Wpf_OptionTabControlBorderTreatment_Thin")]
        Thin,

        [AssociatedData("Wpf_OptionTabControlBorderTreatment_Thick")]
        Thick,

        Windowed,

        Content,

        Casing
    }

    public enum OptionTabControlTreatment
    {
        [AssociatedData("Melmedex_TabControl_Default")]
        Default,

        [AssociatedData("Melmedex_TabControl_Subtle")]
        Subtle,

        Control,

        TabNavigationButtonGroup
    }

    /// <summary>
    /// Center and Right are in the opposite order to OptionHorizontalAlignment, so the numbers of
    /// these two enums do not match each other.
    /// </summary>
    public enum OptionTextAlignment
    {
        Left,

        Right,

        Center,

        Justify
    }
    
    public enum OptionTextBoxEditMode
    {
        Default,

        Editable,

        EditableLabel,

        EditableLabelNoPadding,

        Disabled,

        Drop,

        Undefined,

        Enabled = Editable
    }

    /// <summary>
    /// Enable a single character mode for the textbox and compatible label option.
    /// </summary>
    public enum OptionTextBoxMode
    {
        Default,

        [AssociatedData("Wpf_OptionTextBoxMode_SingleCharacter")]
        SingleCharacter,

        Multiline,

        Normal = Default
    }
    
    public enum OptionTextBoxTreatment
    {
        [AssociatedData("Wpf_OptionTextBoxTreatment_BackgroundAndBorder")]
        BackgroundAndBorder,

        [AssociatedData("Wpf_OptionTextBoxTreatment_Transparent")]
        Transparent,

        [AssociatedData("Wpf_OptionTextBoxTreatment_BorderOnly")]
        BorderOnly,
        
        [AssociatedData("Wpf_OptionTextBoxTreatment_CompleteTransparent")]
        CompleteTransparent,

        [AssociatedData("Wpf_OptionTextBoxTreatment_TriangleAndBorder")]
        TriangleAndBorder,

        [AssociatedData("Wpf_OptionTextBoxTreatment_TriangleBackgroundAndBorder")]
        TriangleBackgroundAndBorder,

        [AssociatedData("Wpf_OptionTextBoxTreatment_Notes")]
        Notes,

        [AssociatedData("Wpf_OptionTextBoxTreatment_Active")]
        Active,

        [AssociatedData("Wpf_OptionTextBoxTreatment_DefaultHeader")]
        DefaultHeader,

        [AssociatedData("Wpf_OptionTextBoxTreatment_ErrorHeader")]
        ErrorHeader,

        [AssociatedData("Wpf_OptionTextBoxTreatment_ItalicizedHeader")]
        ItalicizedHeader,

        [AssociatedData("Wpf_OptionTextBoxTreatment_ItalicizedContent")]
        ItalicizedContent,
        /// <summary>
        /// This member carries no AssociatedData, unlike the others in this enum.
        /// </summary>
        ItalicizedNonEmphasisHeader,

        Flat,

        FlatLeftLine,

        Line,

        LineBold,

        LineBothBold,

        LineBottomBold,

        LineInner,

        LineLeft,

        LineLeftBold,

        LineLeftInner,

        LineLeftTopBold,

        LineTopBold,

        LineTriBold
    }

    /// <summary>
    /// Values other than Default are point sizes; for example Normal is 12. Default is 0 and means
    /// no size is set, not a zero-size font.
    /// </summary>
    public enum OptionTextSize
    {
        Default,

        Smallest = 8,

        Smaller = 10,

        Normal = 12,

        Medium = 16,

        Large = 20,

        Huge = 24,

        Gigantc = 28,

        Tiny = Smallest,

        Small = Smaller,

        Big = Large
    }

    public enum OptionTextTrimming
    {
        None,

        CharacterEllipsis,

        WordEllipsis
    }

    /// <summary>
    /// The member order differs from WPF's TextWrapping, so casting one enum's number to the other
    /// maps to a different member.
    /// </summary>
    public enum OptionTextWrapping
    {
        WrapWithOverflow,

        NoWrap,

        Wrap
    }

    public enum OptionThreadListDisplayMode
    {
        Default,

        Brief
    }

    public enum OptionTickFrequency
    {
        Default,

        [AssociatedData("Melmedex_TickFreqVerySmall")]
        VerySmall,

        [AssociatedData("Melmedex_TickFreqSmall")]
        Small,

        [AssociatedData("Melmedex_TickFreqMedium")]
        Medium,

        [AssociatedData("Melmedex_TickFreqLarge")]
        Large,

        [AssociatedData("Melmedex_TickFreqVeryLarge")]
        VeryLarge,

        None = Default,

        TopLeft = VerySmall,

        Top = Small,

        Center = Medium,

        Bottom = Large,

        BottomRight = VeryLarge
    }

    public enum OptionTickPlacement
    {
        None,

        TopLeft,

        BottomRight,

        Both
    }

    public enum OptionTrackTreatment
    {
        Default,

        [AssociatedData("Toolbar_MediumDarkBlue")]
        Predominant
    }

    public enum OptionTreeNodeCommentTreatment
    {
        Default,

        CreatingCommentStarted,

        Comment
    }

    public enum OptionTreeNodeNoteTreatment
    {
        Default,

        CreatingNoteStarted,

        Note
    }

    /// <summary>
    /// Predominant and Bold carry no associated data. Strong and Italicized point to resource keys.
    /// </summary>
    public enum OptionTreeNodeTreatment
    {
        Default,
        Predominant,

        [AssociatedData("Toolbar_MediumDarkBlue")]
        Strong,

        [AssociatedData("Toolbar_DarkBlue")]
        Italicized,
        Bold
    }

    public enum OptionUserImageBorder
    {
        Default,

        Medium,

        Large,

        None,

        Solid,

        Round
    }

    public enum OptionUserImageMargin
    {
        Default,

        Small,

        Large,

        None,

        Tiny
    }

    public enum OptionUserImageShape
    {
        Default,

        Rectangular,

        Circle,

        Rect = Rectangular
    }

    public enum OptionUserTreatment
    {
        Default,

        Mention,

        Border,

        Stacked,

        Image,

        DisplayName
    }

    public enum OptionVerticalAlignment
    {
        Top,

        Center,

        Bottom,

        Stretch,

        /// <summary>
        /// The special results options' spelling of Center.
        /// </summary>
        Middle = Center
    }

    /// <summary>
    /// Right is first, so default(OptionVerticalScrollPosition) is Right.
    /// </summary>
    public enum OptionVerticalScrollPosition
    {
        Right,
        Left
    }
}
