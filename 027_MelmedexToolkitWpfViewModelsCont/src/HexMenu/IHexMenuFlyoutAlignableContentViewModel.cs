/*
 * Declares the horizontal and vertical alignment of a hex menu item's flyout content, with change
 * notification from INotifyPropertyChanged.
 */
using System.ComponentModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.HexMenu;

public interface IHexMenuFlyoutAlignableContentViewModel : INotifyPropertyChanged
{
    OptionHorizontalAlignment FlyoutHorizontalContentAlignment { get; set; }

    OptionVerticalAlignment FlyoutVerticalContentAlignment { get; set; }
}
