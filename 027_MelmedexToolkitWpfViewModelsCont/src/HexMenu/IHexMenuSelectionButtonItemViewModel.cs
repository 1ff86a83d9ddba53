/*
 * Declares a hex menu item that offers a list of options and expands toward a layout position.
 */
using System.Collections.ObjectModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.HexMenu;

public interface IHexMenuSelectionButtonItemViewModel : IHexMenuBaseItemViewModel
{
    OptionLayoutPosition ExpandDirection { get; set; }

    ObservableCollection<IOptionBaseViewModel> ItemsSource { get; set; }

    /// <summary>
    /// Holds a position within ItemsSource.
    /// </summary>
    int SelectedIndex { get; set; }
}
