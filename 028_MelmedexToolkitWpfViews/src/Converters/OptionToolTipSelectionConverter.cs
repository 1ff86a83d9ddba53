/*
 * Builds a tool tip for a piece of text by asking a bound selector for a view model, then wrapping
 * it in the toolkit tool tip control. values[0] supplies the text and values[1] the selector. A
 * selector of another type, a null delegate or a null result gives no tool tip.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.Views.Templates;

namespace Melmedex.Toolkit.Wpf.Views.Converters {
  public class OptionToolTipSelectionConverter : IMultiValueConverter {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
      // Indexing assumes at least two bound values; with fewer, this throws before any check runs.
      var text = System.Convert.ToString(values[0]);
      if (values[1] is OptionToolTipSelector vm) {
        if (vm.SelectToolTip != null) {
          var inner = vm.SelectToolTip(text);
          if(inner is null) {
            return null;
          }

          // The shared IOptionToolTipViewModel data template renders whatever view model the
          // selector returned.
          var content = new ContentControl {
            Content = inner, ContentTemplate = DataTemplates.IOptionToolTipViewModel,
          };

          // A template whose visual tree is a lone ContentPresenter replaces the tool tip's
          // default chrome, so only the templated content is drawn.
          var template = new ControlTemplate {
            TargetType = typeof(MelmedexToolTip),
            VisualTree = new FrameworkElementFactory(typeof(ContentPresenter)),
          };
          // A new control and a new template are created each time the binding is evaluated.
          return new MelmedexToolTip {
            Content = content,
            Template = template,
          };
        }
      }

      return null;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) =>
      throw new NotImplementedException();
  }
}
