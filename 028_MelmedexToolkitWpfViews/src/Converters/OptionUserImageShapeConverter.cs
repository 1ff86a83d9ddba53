/*
 * Maps the user image shape option to the control's shape enum by name, as Circle or Rect. Any
 * other value or input type, including null, gives Rect. ConvertBack throws, so the binding must
 * be one-way.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters {
  public class OptionUserImageShapeConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      if (value is OptionUserImageShape vm) {
        return vm switch {
          OptionUserImageShape.Circle => MelmedexUserImageShape.Circle,
          OptionUserImageShape.Rect => MelmedexUserImageShape.Rect,
          _ => MelmedexUserImageShape.Rect,
        };
      }

      return MelmedexUserImageShape.Rect;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
      throw new NotImplementedException();
  }
}
