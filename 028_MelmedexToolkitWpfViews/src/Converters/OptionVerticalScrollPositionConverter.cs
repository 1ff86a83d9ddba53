/*
 * Passes a vertical scroll position between the option enum and the control enum by an unboxing
 * cast. Members correspond by numeric value rather than by name, and a null input throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.Controls.Primitives;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters {
  public class OptionVerticalScrollPositionConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
      (MelmedexVerticalScrollPosition)value;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
      (OptionVerticalScrollPosition)value;
  }
}
