/*
 * Maps the user treatment option to the control's treatment enum and back, matching Border,
 * Stacked and Default by name. Both directions fall back to Default for an unlisted value or for
 * an input of another type, including null, so neither direction throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters {
  public class OptionUserTreatmentConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      if (value is OptionUserTreatment vm) {
        // A member added to either enum needs a case in both switches; without one it becomes
        // Default in the conversion.
        return vm switch {
          OptionUserTreatment.Border => MelmedexUserTreatment.Border,
          OptionUserTreatment.Stacked => MelmedexUserTreatment.Stacked,
          OptionUserTreatment.Default => MelmedexUserTreatment.Default,
          _ => MelmedexUserTreatment.Default,
        };
      }

      return MelmedexUserTreatment.Default;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
      if (value is MelmedexUserTreatment cont) {
        return cont switch {
          MelmedexUserTreatment.Border => OptionUserTreatment.Border,
          MelmedexUserTreatment.Stacked => OptionUserTreatment.Stacked,
          MelmedexUserTreatment.Default => OptionUserTreatment.Default,
          _ => OptionUserTreatment.Default,
        };
      }

      return OptionUserTreatment.Default;
    }
  }
}
