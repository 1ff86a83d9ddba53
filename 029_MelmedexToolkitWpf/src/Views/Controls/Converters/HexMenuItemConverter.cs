using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls.HexMenu;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.HexMenu;

namespace Melmedex.Toolkit.Wpf.Views.Controls.Converters
{
    /// <summary>
    /// Turns a hex menu item view model into the menu item control of its kind (flyout and detail, detail, flyout,
    /// selection button, or a plain item), with the view model as its data context. Null stays null.
    /// </summary>
    public class HexMenuItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case IHexMenuFlyoutAndDetailItemViewModel _:
                    return new MelmedexHexagonClusterMenuFlyoutAndDetailItem { DataContext = value };
                case IHexMenuDetailItemViewModel _:
                    return new MelmedexHexagonClusterMenuDetailItem { DataContext = value };
                case IHexMenuFlyoutItemViewModel _:
                    return new MelmedexHexagonClusterMenuFlyoutItem { DataContext = value };
                case IHexMenuSelectionButtonItemViewModel _:
                    return new MelmedexHexagonClusterMenuSelectionButtonItem { DataContext = value };
                case IHexMenuBaseItemViewModel _:
                    return new MelmedexHexagonClusterMenuItem { DataContext = value };
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
