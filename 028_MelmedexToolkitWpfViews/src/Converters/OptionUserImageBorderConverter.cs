/*
 * Maps the user image border option to the control's border enum and back, matching Round, Solid
 * and None by name. Both directions fall back to None for an unlisted value or for an input of
 * another type, including null, so neither direction throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters {
  public class OptionUserImageBorderConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      if (value is OptionUserImageBorder vm) {
        // A member added to either enum needs a case in both switches; without one it becomes None
        // in the conversion.
        return vm switch {
          OptionUserImageBorder.Round => MelmedexUserImageBorder.Round,
          OptionUserImageBorder.Solid => MelmedexUserImageBorder.Solid,
          OptionUserImageBorder.None => MelmedexUserImageBorder.None,
          _ => MelmedexUserImageBorder.None,
        };
      }

      return MelmedexUserImageBorder.None;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
      if (value is MelmedexUserImageBorder cont) {
        return cont switch {
          MelmedexUserImageBorder.Round => OptionUserImageBorder.Round,
          MelmedexUserImageBorder.Solid => OptionUserImageBorder.Solid,
          MelmedexUserImageBorder.None => OptionUserImageBorder.None,
          _ => OptionUserImageBorder.None,
        };
      }

      return OptionUserImageBorder.None;
    }
  }
}
