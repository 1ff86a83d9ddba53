/*
 * Casts hex menu item states between the view model enum and the control enum, in both directions.
 */
#region Using Directives

using System;
using System.Globalization;
using System.Windows.Data;

using AvControls = Melmedex.Toolkit.Wpf.Controls.HexMenu;
using AvModels = Melmedex.Toolkit.Wpf.ViewModels.Contracts.HexMenu;

#endregion

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Implements the hex menu item state converter.
    /// </summary>
    public class HexMenuItemStateConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The boxed value is unboxed straight into the control enum and keeps its underlying
            // number, so matching members must share numeric values.
            return (AvControls.MelmedexHexagonClusterMenuItemState)value;
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The same unboxing in reverse, from the control enum to the view model enum.
            return (AvModels.HexMenuItemState)value;
        }
    }
}
