/*
 * Maps a progress bar state between the view-model enum and the control enum in both binding
 * directions by unboxing the incoming value directly as the other enum type.
 */
using System;
using System.Windows.Data;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

using MelmedexProgress = Melmedex.Toolkit.Wpf.Controls;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    public class OptionProgressBarStateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The unboxing cast keeps the numeric value, so both enums must share an underlying
            // type and numbering; null throws.
            return (MelmedexProgress.MelmedexProgressBarState)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (OptionProgressBarState)value;
        }
    }
}
