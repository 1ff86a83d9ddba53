using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Optional converter for the menu drop alignment system option.
    /// </summary>
    public partial class OptionPlacementModeConverter : IValueConverter
    {
        /// <summary>
        /// The alignment source is a settable delegate so the system setting can be replaced, for
        /// example with a fixed value.
        /// </summary>
        public Func<bool> GetMenuDropAlignment { get; set; } = () => SystemParameters.MenuDropAlignment;

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-placement value throws on the cast.
            var mode = (OptionPlacementMode)value;

            // Numbers outside the defined members are rejected instead of passed on.
            if (Enum.IsDefined(typeof(OptionPlacementMode), mode))
            {
                return mode;
            }

            throw new NotSupportedException();
        }
    }
}
