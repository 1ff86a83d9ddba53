/*
 * An items control restricted to IOptionBaseViewModel items, shown with the option template found
 * by type. Coercion throws when ItemsSource holds any other item. Orientation, default Vertical,
 * is only stored here; nothing in this class reads it.
 */
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Controls
{

  public class MelmedexOptionItemsControl : ItemsControl
  {

    public static readonly DependencyProperty OrientationProperty =
      DependencyProperty.Register("Orientation",
        typeof(Orientation),
        typeof(MelmedexOptionItemsControl),
        new PropertyMetadata(Orientation.Vertical));

    static MelmedexOptionItemsControl()
    {
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
        typeof(MelmedexOptionItemsControl),
        new FrameworkPropertyMetadata(
          typeof(MelmedexOptionItemsControl)));

      // Coercion runs when ItemsSource is set, so items added to the collection afterwards are not
      // checked.
      ItemsSourceProperty.OverrideMetadata(
        typeof(MelmedexOptionItemsControl),
        new FrameworkPropertyMetadata(
          default,
          default,
          ItemsSourcePropertyCoerceValue));
    }

    public MelmedexOptionItemsControl()
    {
      ItemTemplate = Templates.DataTemplates.Instance.Find(typeof(IOptionBaseViewModel));
    }

    public Orientation Orientation
    {
      get => (Orientation)GetValue(OrientationProperty);
      set => SetValue(OrientationProperty, value);
    }

    private static object ItemsSourcePropertyCoerceValue(DependencyObject d, object value)
    {
      // We check to see each item is of the valid types only allow the IOptionBaseViewModel
      if (value != null &&
        value is IEnumerable enumerable &&
        enumerable.Cast<object>().Any(i => !(i is IOptionBaseViewModel)))
      {
        throw new System.InvalidOperationException(
          $"ItemSource of an {nameof(MelmedexOptionItemsControl)} only supports items that implement {nameof(IOptionBaseViewModel)}");
      }

      return value;
    }
  }
}
