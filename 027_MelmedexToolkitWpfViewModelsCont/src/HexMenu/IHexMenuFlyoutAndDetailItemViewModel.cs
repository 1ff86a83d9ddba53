/*
 * Combines the base hex menu item contract with flyout alignment, and pairs each flyout setting
 * with a detail counterpart: option, title, subtitle, guided help key and title visibility.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.HexMenu;

public interface IHexMenuFlyoutAndDetailItemViewModel : IHexMenuBaseItemViewModel, IHexMenuFlyoutAlignableContentViewModel
{
    /// <summary>
    /// DetailHeader has no flyout counterpart in this contract.
    /// </summary>
    IOptionBaseViewModel DetailHeader { get; set; }

    IOptionBaseViewModel FlyoutOption { get; set; }

    IOptionBaseViewModel DetailOption { get; set; }

    IOptionBaseViewModel FlyoutTitle { get; set; }

    IOptionBaseViewModel DetailTitle { get; set; }

    IOptionBaseViewModel FlyoutSubTitle { get; set; }

    IOptionBaseViewModel DetailSubTitle { get; set; }

    string FlyoutGuidedHelpKey { get; set; }

    string DetailGuidedHelpKey { get; set; }

    bool FlyoutTitleVisible { get; set; }

    bool DetailTitleVisible { get; set; }
}
