/*
 * Declares a flyout-only hex menu item: the same five flyout members as the flyout-and-detail
 * contract, with no detail members or header.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.HexMenu;

public interface IHexMenuFlyoutItemViewModel : IHexMenuBaseItemViewModel, IHexMenuFlyoutAlignableContentViewModel
{
    IOptionBaseViewModel FlyoutOption { get; set; }

    IOptionBaseViewModel FlyoutTitle { get; set; }

    IOptionBaseViewModel FlyoutSubTitle { get; set; }

    string FlyoutGuidedHelpKey { get; set; }

    bool FlyoutTitleVisible { get; set; }
}
