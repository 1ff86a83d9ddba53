/*
 * A tree view that requires every top-level item to be an IOptionBaseViewModel and picks each
 * node's template through TreeNodeTemplateSelector. Coercion throws on any other top-level item
 * when ItemsSource is set. Child items are not checked here. The Selection and AltSelection
 * properties bind two-way by default, so a binding written without a Mode still writes back. This
 * class only stores their values and never reads or sets them.
 */
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Melmedex.Toolkit.Wpf.Controls.Tree;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.Views.Selectors;

namespace Melmedex.Toolkit.Wpf.Views.Controls
{

  public class MelmedexOptionTreeControl : MelmedexTreeView
  {

    /// <summary>
    /// Typed as IOptionTreeNodeViewModel sequences, a narrower interface than the
    /// IOptionBaseViewModel that items need to pass coercion.
    /// </summary>
    public static readonly DependencyProperty SelectionProperty = DependencyProperty.Register(
      nameof(Selection),
      typeof(IEnumerable<IOptionTreeNodeViewModel>),
      typeof(MelmedexOptionTreeControl),
      new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    public static readonly DependencyProperty AltSelectionProperty = DependencyProperty.Register(
      nameof(AltSelection),
      typeof(IEnumerable<IOptionTreeNodeViewModel>),
      typeof(MelmedexOptionTreeControl),
      new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    static MelmedexOptionTreeControl()
    {
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
        typeof(MelmedexOptionTreeControl),
        new FrameworkPropertyMetadata(
          typeof(MelmedexOptionTreeControl)));

      ItemsSourceProperty.OverrideMetadata(
        typeof(MelmedexOptionTreeControl),
        new FrameworkPropertyMetadata(
          default,
          default,
          ItemsSourcePropertyCoerceValue));
    }

    public MelmedexOptionTreeControl()
    {
      // Each tree gets its own selector instance.
      ItemTemplateSelector = new TreeNodeTemplateSelector();
    }

    public IEnumerable<IOptionTreeNodeViewModel> Selection
    {
      get => (IEnumerable<IOptionTreeNodeViewModel>)GetValue(SelectionProperty);
      set => SetValue(SelectionProperty, value);
    }

    public IEnumerable<IOptionTreeNodeViewModel> AltSelection
    {
      get => (IEnumerable<IOptionTreeNodeViewModel>)GetValue(AltSelectionProperty);
      set => SetValue(AltSelectionProperty, value);
    }

    private static object ItemsSourcePropertyCoerceValue(DependencyObject d, object value)
    {
      // We check to see each item is of the valid types only allow the IOptionBaseViewModel
      if (value != null &&
        value is IEnumerable enumerable &&
        enumerable.Cast<object>().Any(i => !(i is IOptionBaseViewModel)))
      {
        throw new System.InvalidOperationException(
          $"ItemSource of an {nameof(MelmedexOptionTreeControl)} only supports items that implement {nameof(IOptionBaseViewModel)}");
      }

      return value;
    }
  }
}
