/*
 * Translates a text box treatment between the view-model option enum and the toolkit control enum,
 * in both directions, for a WPF binding. Convert and ConvertBack mirror each other. Each one
 * matches the boxed input against all thirteen members by name and returns the member of the same
 * name in the other enum. Neither direction has a fallback. An input of another type, a null, or a
 * value the switch does not list ends in a NotImplementedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters {
  public class OptionTextBoxTreatmentConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      // The pattern both type-checks and unboxes. A null, or a boxed value of another type, skips
      // the switch and reaches the throw after it.
      if (value is OptionTextBoxTreatment vm) {
        switch (vm) {
          // Members are matched by name, not by numeric value, so the two enums may number their
          // members differently. A member added to either enum needs a case here and in
          // ConvertBack.
          case OptionTextBoxTreatment.Flat:
            return MelmedexTextBoxTreatment.Flat;
          case OptionTextBoxTreatment.FlatLeftLine:
            return MelmedexTextBoxTreatment.FlatLeftLine;
          case OptionTextBoxTreatment.Line:
            return MelmedexTextBoxTreatment.Line;
          case OptionTextBoxTreatment.LineBold:
            return MelmedexTextBoxTreatment.LineBold;
          case OptionTextBoxTreatment.LineBothBold:
            return MelmedexTextBoxTreatment.LineBothBold;
          case OptionTextBoxTreatment.LineBottomBold:
            return MelmedexTextBoxTreatment.LineBottomBold;
          case OptionTextBoxTreatment.LineInner:
            return MelmedexTextBoxTreatment.LineInner;
          case OptionTextBoxTreatment.LineLeft:
            return MelmedexTextBoxTreatment.LineLeft;
          case OptionTextBoxTreatment.LineLeftBold:
            return MelmedexTextBoxTreatment.LineLeftBold;
          case OptionTextBoxTreatment.LineLeftInner:
            return MelmedexTextBoxTreatment.LineLeftInner;
          case OptionTextBoxTreatment.LineLeftTopBold:
            return MelmedexTextBoxTreatment.LineLeftTopBold;
          case OptionTextBoxTreatment.LineTopBold:
            return MelmedexTextBoxTreatment.LineTopBold;
          case OptionTextBoxTreatment.LineTriBold:
            return MelmedexTextBoxTreatment.LineTriBold;
          // Reached only for a numeric value that names no listed member, such as an out-of-range
          // integer cast to the enum.
          default:
            throw new NotImplementedException();
        }
      }

      throw new NotImplementedException();
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
      // This mirrors Convert case for case, so a two-way binding returns any of the thirteen
      // members unchanged after a round trip.
      if (value is MelmedexTextBoxTreatment cont) {
        switch (cont) {
          case MelmedexTextBoxTreatment.Flat:
            return OptionTextBoxTreatment.Flat;
          case MelmedexTextBoxTreatment.FlatLeftLine:
            return OptionTextBoxTreatment.FlatLeftLine;
          case MelmedexTextBoxTreatment.Line:
            return OptionTextBoxTreatment.Line;
          case MelmedexTextBoxTreatment.LineBold:
            return OptionTextBoxTreatment.LineBold;
          case MelmedexTextBoxTreatment.LineBothBold:
            return OptionTextBoxTreatment.LineBothBold;
          case MelmedexTextBoxTreatment.LineBottomBold:
            return OptionTextBoxTreatment.LineBottomBold;
          case MelmedexTextBoxTreatment.LineInner:
            return OptionTextBoxTreatment.LineInner;
          case MelmedexTextBoxTreatment.LineLeft:
            return OptionTextBoxTreatment.LineLeft;
          case MelmedexTextBoxTreatment.LineLeftBold:
            return OptionTextBoxTreatment.LineLeftBold;
          case MelmedexTextBoxTreatment.LineLeftInner:
            return OptionTextBoxTreatment.LineLeftInner;
          case MelmedexTextBoxTreatment.LineLeftTopBold:
            return OptionTextBoxTreatment.LineLeftTopBold;
          case MelmedexTextBoxTreatment.LineTopBold:
            return OptionTextBoxTreatment.LineTopBold;
          case MelmedexTextBoxTreatment.LineTriBold:
            return OptionTextBoxTreatment.LineTriBold;
          default:
            throw new NotImplementedException();
        }
      }

      throw new NotImplementedException();
    }
  }
}
