// Stand-in for the enumerations of DevComponents.DotNetBar (ribbon suite, no registry serves it) that the program
// names: styles, layout, alignment and state values of items, bars and panels.
using System;

namespace DevComponents.DotNetBar
{
    public enum eAlertAnimation
    {
        None,
        BottomToTop,
        TopToBottom,
        LeftToRight,
        RightToLeft
    }

    public enum eBackgroundImagePosition
    {
        Stretch,
        Center,
        Tile,
        Left,
        Right,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

    public enum eBallonStyle
    {
        Balloon,
        Alert,
        Office2007Alert
    }

    public enum eBarState
    {
        Docked,
        Floating,
        Popup,
        AutoHide,
        Hidden
    }

    public enum eBarType
    {
        Toolbar,
        StatusBar,
        MenuBar,
        DockWindow
    }

    [Flags]
    public enum eBorderSide
    {
        None = 0,
        Left = 1,
        Right = 2,
        Top = 4,
        Bottom = 8,
        All = Left | Right | Top | Bottom
    }

    public enum eBorderType
    {
        None,
        SingleLine,
        DoubleLine,
        Etched,
        Raised,
        RaisedInner,
        Sunken,
        Bump,
        Accent,
        RoundHeavy
    }

    public enum eButtonColor
    {
        Default,
        Flat,
        Orange,
        OrangeWithBackground,
        Blue,
        BlueWithBackground,
        BlueOrb,
        Magenta,
        MagentaWithBackground,
        Silver
    }

    public enum eButtonSize
    {
        Default,
        Small,
        Medium,
        Large
    }

    public enum eButtonStyle
    {
        Default,
        TextOnlyAlways,
        ImageAndText
    }

    public enum eCheckBoxStyle
    {
        CheckBox,
        RadioButton,
        OptionButton
    }

    public enum eColorSchemePart
    {
        None,
        BarBackground,
        BarBackground2,
        BarCaptionText,
        BarDockedBorder,
        ExplorerBarBackground,
        ExplorerBarBackground2,
        GalleryItemHoverText,
        ItemBackground,
        ItemBackground2,
        ItemBorder,
        ItemDesignTimeBorder,
        ItemPressedBackground,
        ItemPressedBackground2,
        MainPanelBackground,
        PanelBackground,
        PanelBackground2,
        PanelBorder,
        PanelText
    }

    public enum eCornerType
    {
        Inherit,
        Square,
        Rounded,
        Diagonal,
        Rectangular
    }

    public enum eDockContainerClose
    {
        Inherit,
        Yes,
        No
    }

    public enum eDockSide
    {
        None,
        Left,
        Right,
        Top,
        Bottom,
        Document
    }

    public enum eDotNetBarStyle
    {
        OfficeXP,
        Office2003,
        VS2005,
        Office2007,
        Office2010,
        Windows7,
        Metro,
        Office2013,
        OfficeMobile2014,
        Office2016,
        VS2012,
        RibbonDockBar,
        StyleManagerControlled
    }

    public enum eEventSource
    {
        Code,
        Mouse,
        Keyboard
    }

    public enum eExplorerBarStockStyle
    {
        Custom,
        CustomGroup,
        AdvancedTaskView,
        BoldText,
        Left,
        Office2003,
        Office2007,
        OverflowText,
        PlainButtons,
        SilverSpecial,
        StickyNoteColors,
        TransparentBack,
        XPSideBar
    }

    public enum eGrabHandleStyle
    {
        None,
        Office2007,
        ResizeHandle
    }

    public enum eHorizontalItemsAlignment
    {
        Left,
        Near,
        Center,
        Right
    }

    public enum eHotTrackingStyle
    {
        Default,
        None,
        Standard,
        Color,
        Image
    }

    public enum eImagePosition
    {
        Left,
        Right,
        Top,
        Bottom
    }

    public enum eItemAlignment
    {
        Near,
        Center,
        Far
    }

    public enum eLayoutType
    {
        Toolbar,
        TaskList,
        DockContainer
    }

    public enum eMenuVisibility
    {
        VisibleAlways,
        Overflow,
        VisibleIfRecentlyUsed
    }

    public enum eOrientation
    {
        Horizontal,
        Vertical
    }

    public enum ePopupAnimation
    {
        ManagerControlled,
        None,
        NoAnimation,
        Fade,
        Slide,
        Unfold,
        Random,
        SystemDefault
    }

    public enum ePopupSide
    {
        Default,
        Left,
        Right,
        Top,
        Bottom
    }

    public enum ePopupType
    {
        Menu,
        Toolbar,
        Container
    }

    public enum eRibbonTabColor
    {
        Default,
        Magenta,
        Blue,
        Orange,
        Green,
        Yellow
    }

    public enum eShortcut
    {
        None,
        F1,
        F2,
        F3,
        F4,
        F5,
        F6,
        F7,
        F8,
        F9,
        F10,
        F11,
        F12
    }

    public enum eSliderPart
    {
        None,
        Track,
        Thumb,
        ValueText,
        DecreaseButton,
        IncreaseButton
    }

    public enum eStyle
    {
        Office2007Blue,
        Office2007Silver,
        Office2007Black,
        Office2010Blue,
        Office2010Silver,
        Office2010Black,
        Office2013,
        Office2016
    }

    public enum eStyleBorderType
    {
        None,
        Solid,
        Dash,
        Dot,
        DashDot,
        DashDotDot,
        Double,
        Etched
    }

    public enum eStyleTextAlignment
    {
        Near,
        Center,
        Far
    }

    public enum eTabCloseButtonPosition
    {
        Left,
        Right
    }

    public enum eTabLayoutType
    {
        FitContainer,
        FixedWithNavigationBox,
        MultiLine
    }

    public enum eTabStripAlignment
    {
        Top,
        Bottom,
        Left,
        Right
    }

    public enum eTabStripStyle
    {
        Flat,
        Office2007Document,
        Office2007Dock,
        Metro
    }

    [Flags]
    public enum eTextFormat
    {
        Default = 0,
        NoClipping = 1,
        NoPrefix = 2
    }

    public enum eTooltipColor
    {
        System,
        Default,
        Blue,
        Gray,
        Lemon
    }

    public enum eVerticalItemsAlignment
    {
        Top,
        Middle,
        Bottom
    }

    public enum eWatermarkBehavior
    {
        HideOnFocus,
        HideNonEmpty
    }
}
