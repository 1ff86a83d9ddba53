/*
 * A context menu whose items must be IOptionContextMenuBaseViewModel or null, shown with the
 * option context-menu item template and item style. Coercion throws when ItemsSource is set to
 * anything else.
 */
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Controls
{

  public class MelmedexOptionContextMenu : MelmedexContextMenu
  {

    static MelmedexOptionContextMenu()
    {
      // Only ItemsSource metadata is overridden; the default style key stays as inherited.
      ItemsSourceProperty.OverrideMetadata(
        typeof(MelmedexOptionContextMenu),
        new FrameworkPropertyMetadata(
          default,
          default,
          ItemsSourcePropertyCoerceValue));
    }

    public MelmedexOptionContextMenu()
    {
      // Setting default item template
      ItemTemplate = Templates.DataTemplates.IOptionContextMenuBaseViewModel;

      // Setting our default item style
      ItemContainerStyle = Templates.TemplatedContextMenuItemStyle.ItemStyle;
    }

    private static object ItemsSourcePropertyCoerceValue(DependencyObject d, object value)
    {
      // We check to see each item is of the valid types only allow IOptionContextMenuBaseViewModel
      if (value != null &&
        value is IEnumerable enumerable &&
        enumerable.Cast<object>().Any(i => !(i is IOptionContextMenuBaseViewModel) && i != null))
      {
        throw new System.InvalidOperationException(
          $"ItemSource of an {nameof(MelmedexOptionContextMenu)} only supports items that implement {nameof(IOptionContextMenuBaseViewModel)}");
      }

      return value;
    }
  }
}
