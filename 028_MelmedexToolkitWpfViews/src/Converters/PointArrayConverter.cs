/*
 * Turns a sequence of double pairs into a sequence of WPF Points, using Item1 as X and Item2 as Y.
 * Any other input gives null, and ConvertBack throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Melmedex.Toolkit.Wpf.Views.Converters {
  public class PointArrayConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      if (value is IEnumerable<Tuple<double, double>> vm) {
        // Select is lazy, so the result is a deferred query that reads the source again each time
        // it is enumerated, not a stored array.
        return vm.Select(p => new Point(p.Item1, p.Item2));
      }

      return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();

    private static readonly PointConverter _pointConverter = new PointConverter();
  }
}
