namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.HexMenu
{
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// This enumeration represents the visual treatment of the hex menu items.
    /// </summary>
    public enum HexMenuTreatment
    {
        /// <summary>
        /// Menu will use hex item visual treatments.
        /// </summary>
        HexagonItems,

        /// <summary>
        /// Menu will use trapezoid item visual treatments.
        /// </summary>
        TrapezoidItems,

        Button,

        Menu = HexagonItems
    }

    /// <summary>
    /// This enumeration represents where the item is placed within the hex display.
    /// </summary>
    public enum HexMenuItemPosition
    {
        /// <summary>
        /// No position.
        /// </summary>
        None,

        /// <summary>
        /// Place at top left.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Place at bottom left.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Place at top right.
        /// </summary>
        TopRight,

        /// <summary>
        /// Place at bottom right.
        /// </summary>
        BottomRight,
    }

    /// <summary>
    /// This enumeration specifies the item state of the header.  This comes into play if the attribute is set.
    /// </summary>
    public enum HexMenuItemState
    {
        /// <summary>
        /// No special state.
        /// </summary>
        None,

        /// <summary>
        /// Operation has entered an information state.
        /// </summary>
        Info,

        /// <summary>
        /// Operation has entered a warning state.
        /// </summary>
        Warning,

        /// <summary>
        /// Operation has entered an error state.
        /// </summary>
        Error,
    }

    /// <summary>
    /// Interface that defines mandatory members for menu hex items.
    /// </summary>
    public interface IHexMenuBaseItemViewModel : IBaseAutomatableViewModel, INotifyPropertyChanged, IBaseAlignableContentViewModel
    {
        /// <summary>
        /// Gets or sets the menu item header.
        /// </summary>
        IOptionBaseViewModel Header { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the item is enabled.
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the menu item is visible.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Gets or sets the state of the menu item.
        /// </summary>
        HexMenuItemState State { get; set; }

        /// <summary>
        /// Gets or sets the position of the menu item.
        /// </summary>
        HexMenuItemPosition Position { get; set; }

        /// <summary>
        /// Gets or sets the helpful ToolTip of the menu item.
        /// </summary>
        IOptionToolTipViewModel ToolTip { get; set; }
    }

    /// <summary>
    /// Interface that defines mandatory members for menu list items.
    /// </summary>
    public interface IHexMenuDetailItemViewModel : IHexMenuBaseItemViewModel
    {
        /// <summary>
        /// Gets or sets the detail menu item header.
        /// </summary>
        IOptionBaseViewModel DetailOption { get; set; }

        /// <summary>
        /// Gets or sets the detail menu item title.
        /// </summary>
        IOptionBaseViewModel DetailTitle { get; set; }

        /// <summary>
        /// Gets or sets the detail menu item subtitle.
        /// </summary>
        IOptionBaseViewModel DetailSubTitle { get; set; }

        /// <summary>
        /// Gets or sets a guided help key property to bind to UI Help Control.
        /// </summary>
        string DetailGuidedHelpKey { get; set; }

        /// <summary>
        /// Gets or sets if the detail menu item title is visible or not.
        /// </summary>
        bool DetailTitleVisible { get; set; }
    }
}
