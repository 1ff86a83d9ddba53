/*
 * A hexagon cluster menu driven by an IHexMenuViewModel. Each Source change first resets
 * DetailItem and SelectedItem. A view model source then gets its four corner items bound through
 * HexMenuItemConverter. It also gets IsOpen and IsDetailOpen bound two-way to Expanded and
 * DetailExpanded, so opening or closing in the UI is written back. Any other value clears all six
 * bindings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls.HexMenu;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.HexMenu;
using Melmedex.Toolkit.Wpf.Views.Controls.Converters;

namespace Melmedex.Toolkit.Wpf.Views.Controls
{
  public class MelmedexHexClusterOptionsControl : MelmedexHexagonClusterMenu
  {

    /// <summary>
    /// A single converter instance serves every corner binding of every menu.
    /// </summary>
    private static readonly HexMenuItemConverter _itemConverter = new HexMenuItemConverter();

    /// <summary>
    /// Registered with no metadata options, so only the change callback matters here.
    /// </summary>
    public static readonly DependencyProperty SourceProperty = DependencyProperty.Register(
      nameof(Source),
      typeof(IHexMenuViewModel),
      typeof(MelmedexHexClusterOptionsControl),
      new FrameworkPropertyMetadata(null, SourcePropertyChanged));

    static MelmedexHexClusterOptionsControl()
    {
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
        typeof(MelmedexHexClusterOptionsControl),
        new FrameworkPropertyMetadata(typeof(MelmedexHexClusterOptionsControl)));
    }

    public IHexMenuViewModel Source
    {
      get => (IHexMenuViewModel)GetValue(SourceProperty);
      set => SetValue(SourceProperty, value);
    }

    private static void SourcePropertyChanged(
      DependencyObject d,
      DependencyPropertyChangedEventArgs e)
    {
      if (d is MelmedexHexClusterOptionsControl control)
      {
        // Reset before binding so that a detail or selection from the previous source is not shown
        // against the new one.
        control.DetailItem = null;
        control.SelectedItem = null;

        if (e.NewValue is IHexMenuViewModel viewModel)
        {
          // Each corner binding reads the view model's item through _itemConverter before it
          // reaches the matching corner property.
          var tl = new Binding(nameof(IHexMenuViewModel.TopLeftItem))
          {
            Source = viewModel,
            Converter = _itemConverter
          };
          var tr = new Binding(nameof(IHexMenuViewModel.TopRightItem))
          {
            Source = viewModel,
            Converter = _itemConverter
          };
          var bl = new Binding(nameof(IHexMenuViewModel.BottomLeftItem))
          {
            Source = viewModel,
            Converter = _itemConverter
          };
          var br = new Binding(nameof(IHexMenuViewModel.BottomRightItem))
          {
            Source = viewModel,
            Converter = _itemConverter
          };

          // TwoWay is set explicitly for both state bindings so that user actions that open or
          // close the menu update the view model.
          var ie = new Binding(nameof(IHexMenuViewModel.Expanded))
          {
            Source = viewModel,
            Mode = BindingMode.TwoWay
          };
          var de = new Binding(nameof(IHexMenuViewModel.DetailExpanded))
          {
            Source = viewModel,
            Mode = BindingMode.TwoWay
          };

          // d is the same object as control, so the bindings land on this menu.
          BindingOperations.SetBinding(d, TopLeftItemProperty, tl);
          BindingOperations.SetBinding(d, TopRightItemProperty, tr);
          BindingOperations.SetBinding(d, BottomLeftItemProperty, bl);
          BindingOperations.SetBinding(d, BottomRightItemProperty, br);

          BindingOperations.SetBinding(d, IsOpenProperty, ie);
          BindingOperations.SetBinding(d, IsDetailOpenProperty, de);
        }
        else
        {
          // After clearing, each property falls back to its default or to any other value source.
          BindingOperations.ClearBinding(d, TopLeftItemProperty);
          BindingOperations.ClearBinding(d, TopRightItemProperty);
          BindingOperations.ClearBinding(d, BottomLeftItemProperty);
          BindingOperations.ClearBinding(d, BottomRightItemProperty);
          BindingOperations.ClearBinding(d, IsOpenProperty);
          BindingOperations.ClearBinding(d, IsDetailOpenProperty);
        }
      }
    }
  }
}
