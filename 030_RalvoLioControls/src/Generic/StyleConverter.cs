using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace RalvoLio.Controls.Generic
{
    /// <summary>
    /// Turns a skin id (<see cref="ViewModels.AppearanceSkinKey"/>) into the style of that skin: the application
    /// resource keyed by the skin id, or by its name; no style when there is none.
    /// </summary>
    public class StyleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || Application.Current == null)
            {
                return null;
            }

            return (Application.Current.TryFindResource(value) ?? Application.Current.TryFindResource(value.ToString())) as Style;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
