/*
 * Maps the progress track color choice between the view-model enum and the control enum in both
 * binding directions by unboxing the boxed value as the other enum type.
 */
using System;
using System.Windows.Data;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Progress;

using MelmedexProgress = Melmedex.Toolkit.Wpf.Controls.Progress;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    public class OptionProgressTrackColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Members pair up by underlying number, not by name, and null throws on unboxing.
            return (MelmedexProgress.MelmedexProgressTrackColor)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (OptionProgressTrackColor)value;
        }
    }
}
