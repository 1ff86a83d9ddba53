/*
 * Computes a tick frequency from three bound values: the tick option, a minimum and a maximum.
 * Both bounds must be doubles, or both must be ints, which are widened to double. Each option
 * picks a value derived from the bounds. The None option, and any input that does not fit, yield
 * DependencyProperty.UnsetValue, so the target keeps its other value source.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters {
  public class OptionTickFrequencyConverter : IMultiValueConverter {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
      if (values != null && values.Length == 3) {
        if (values[0] is OptionTickFrequency inTickFrequency) {
          // double.MinValue marks a bound that was not read. Mixed types, such as a double minimum
          // with an int maximum, leave both bounds at this marker.
          var minimum = double.MinValue;
          var maximum = double.MinValue;
          if (values[1] is double min && values[2] is double max) {
            minimum = min;
            maximum = max;
          } else if (values[1] is int imin && values[2] is int imax) {
            minimum = System.Convert.ToDouble(imin);
            maximum = System.Convert.ToDouble(imax);
          }

          // A real bound equal to double.MinValue cannot be told apart from the marker and is
          // treated as missing.
          if (minimum != double.MinValue && maximum != double.MinValue) {
            // Example with minimum 4 and maximum 10: TopLeft gives 2, Top 4, Center 7, Bottom 10
            // and BottomRight 20.
            switch (inTickFrequency) {
              case OptionTickFrequency.None:
                // Leaving the switch here falls through to the UnsetValue return at the end.
                break;
              case OptionTickFrequency.TopLeft:
                return minimum / 2.0;
              case OptionTickFrequency.Top:
                return minimum;
              case OptionTickFrequency.Center:
                return (minimum + maximum) / 2.0;
              case OptionTickFrequency.Bottom:
                return maximum;
              case OptionTickFrequency.BottomRight:
                return maximum * 2.0;
              default:
                return DependencyProperty.UnsetValue;
            }
          }
        }
      }

      return DependencyProperty.UnsetValue;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) =>
      throw new NotImplementedException();
  }
}
