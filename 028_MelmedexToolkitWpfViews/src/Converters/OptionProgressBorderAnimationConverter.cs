/*
 * Maps the progress border animation setting between the view-model enum and the control enum in
 * both binding directions by unboxing the boxed value as the other enum type.
 */
using System;
using System.Windows.Data;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Progress;

using MelmedexProgress = Melmedex.Toolkit.Wpf.Controls.Progress;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    public class OptionProgressBorderAnimationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The unboxing cast matches members by number, not by name, and a null value throws.
            return (MelmedexProgress.MelmedexProgressBorderAnimation)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (OptionProgressBorderAnimation)value;
        }
    }
}
