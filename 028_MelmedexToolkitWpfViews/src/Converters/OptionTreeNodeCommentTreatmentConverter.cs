/*
 * Passes a tree node comment treatment between the option enum and the control enum by an unboxing
 * cast. Members correspond by numeric value, not by name, and a null input throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls.Tree;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters {
  public class OptionTreeNodeCommentTreatmentConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
      (MelmedexTreeNodeCommentTreatment)value;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
      (OptionTreeNodeCommentTreatment)value;
  }
}
