/*
 * Maps a text size option to a Thickness whose left and right are always zero and whose top and
 * bottom vary by size; ConvertBack throws, so the binding must be one-way.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters {
  public class OptionTextSizeToThicknessConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      // Thickness arguments run left, top, right, bottom. For example, Small gives a top of 6, and
      // Gigantc gives a bottom of 2. Any other size, and any non-size input including null, gets 1
      // at top and bottom, the same as Big.
      return value is OptionTextSize to
        ? to switch {
          OptionTextSize.Tiny or OptionTextSize.Huge => new Thickness(0.0, 4.0, 0.0, 0.0),
          OptionTextSize.Small => new Thickness(0.0, 6.0, 0.0, 0.0),
          OptionTextSize.Medium => new Thickness(0.0, 5.0, 0.0, 0.0),
          OptionTextSize.Big => new Thickness(0.0, 1.0, 0.0, 1.0),
          OptionTextSize.Gigantc => new Thickness(0.0, 0.0, 0.0, 2.0),
          _ => new Thickness(0.0, 1.0, 0.0, 1.0),
        }
        : new Thickness(0.0, 1.0, 0.0, 1.0);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
      throw new NotImplementedException();
  }
}
