/*
 * Passes a track treatment between the option enum and the control enum by an unboxing cast.
 * Members therefore correspond by numeric value, not by name, and a null input throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters {
  public class OptionTrackTreatmentConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
      (MelmedexTrackTreatment)value;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
      (OptionTrackTreatment)value;
  }
}
