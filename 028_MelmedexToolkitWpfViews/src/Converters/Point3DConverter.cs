/*
 * Converts a tuple of three doubles to a Point3D and back, component by component. An input that
 * is not such a tuple gives the origin point (0, 0, 0). ConvertBack returns null for anything that
 * is not a Point3D.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Media3D;

namespace Melmedex.Toolkit.Wpf.Views.Converters {
  public class Point3DConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      if (value is Tuple<double, double, double> vm) {
        return new Point3D(vm.Item1, vm.Item2, vm.Item3);
      }

      return default(Point3D);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
      if (value is Point3D vm) {
        return new Tuple<double, double, double>(vm.X, vm.Y, vm.Z);
      }

      return null;
    }
  }
}
