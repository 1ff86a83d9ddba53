/*
 * Declares an expandable hex menu with four corner slots, each taking any hex menu item, plus a
 * detail-expanded flag.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.HexMenu;

public interface IHexMenuViewModel : IBaseExpandableViewModel
{
    IHexMenuBaseItemViewModel TopLeftItem { get; set; }

    IHexMenuBaseItemViewModel TopRightItem { get; set; }

    IHexMenuBaseItemViewModel BottomLeftItem { get; set; }

    IHexMenuBaseItemViewModel BottomRightItem { get; set; }

    bool DetailExpanded { get; set; }
}
