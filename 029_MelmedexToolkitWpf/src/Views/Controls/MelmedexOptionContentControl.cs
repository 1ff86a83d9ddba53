/*
 * A content control that accepts only IOptionBaseViewModel content and shows it with the option
 * template found by type. A coerce callback turns a disconnected binding source into null and
 * throws for any other non-option value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Controls
{

  public class MelmedexOptionContentControl : ContentControl
  {

    static MelmedexOptionContentControl()
    {
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
        typeof(MelmedexOptionContentControl),
        new FrameworkPropertyMetadata(
          typeof(MelmedexOptionContentControl)));

      // Default value and change callback stay at their defaults; only coercion is added.
      ContentProperty.OverrideMetadata(
        typeof(MelmedexOptionContentControl),
        new FrameworkPropertyMetadata(
          default,
          default,
          ContentPropertyCoerceValue));
    }

    public MelmedexOptionContentControl()
    {
      // The template is looked up by the option interface type in the shared DataTemplates
      // instance.
      ContentTemplate = Templates.DataTemplates.Instance.Find(typeof(IOptionBaseViewModel));
    }

    private static object ContentPropertyCoerceValue(DependencyObject d, object value)
    {
      // Handle disconnected sources as null
      if (value == BindingOperations.DisconnectedSource)
      {
        return null;
      }

      // We check to see if the value is a valid type only allow the IOptionBaseViewModel
      if (value != null && !(value is IOptionBaseViewModel))
      {
        throw new System.InvalidOperationException(
          $"ItemSource of an {nameof(MelmedexOptionContentControl)} only supports items that implement {nameof(IOptionBaseViewModel)}");
      }

      return value;
    }
  }
}
