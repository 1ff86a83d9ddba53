/*
 * Maps the user image margin option to the control's margin enum and back, matching Small, Tiny
 * and None by name. Both directions fall back to None for an unlisted value or for an input of
 * another type, including null, so neither direction throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters {
  public class OptionUserImageMarginConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      if (value is OptionUserImageMargin vm) {
        // A member added to either enum needs a case in both switches; without one it becomes None
        // in the conversion.
        return vm switch {
          OptionUserImageMargin.Small => MelmedexUserImageMargin.Small,
          OptionUserImageMargin.Tiny => MelmedexUserImageMargin.Tiny,
          OptionUserImageMargin.None => MelmedexUserImageMargin.None,
          _ => MelmedexUserImageMargin.None,
        };
      }

      return MelmedexUserImageMargin.None;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
      if (value is MelmedexUserImageMargin cont) {
        return cont switch {
          MelmedexUserImageMargin.Small => OptionUserImageMargin.Small,
          MelmedexUserImageMargin.Tiny => OptionUserImageMargin.Tiny,
          MelmedexUserImageMargin.None => OptionUserImageMargin.None,
          _ => OptionUserImageMargin.None,
        };
      }

      return OptionUserImageMargin.None;
    }
  }
}
