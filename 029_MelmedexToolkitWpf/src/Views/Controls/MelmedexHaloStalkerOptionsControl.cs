/*
 * Extends the halo stalker control so that, on each focus change, the halo's items come from an
 * IRadialHaloViewModelProvider. The handler walks up the visual tree from the focused element and
 * collects the elements whose DataContext is an option view model. It then asks the provider for
 * options for each view model in turn. The first non-empty result replaces the event's items
 * source, focused element and vertical alignment. Without a provider, the event arguments are left
 * as they were.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Radial;
using Melmedex.Toolkit.Wpf.Views.Converters;

namespace Melmedex.Toolkit.Wpf.Views.Controls
{

  public class MelmedexHaloStalkerOptionsControl : MelmedexHaloStalkerControl
  {

    /// <summary>
    /// One converter is shared by all instances and is used in both directions between
    /// VerticalAlignment and OptionVerticalAlignment.
    /// </summary>
    private static readonly OptionVerticalAlignmentConverter _converter = new OptionVerticalAlignmentConverter();

    public static readonly DependencyProperty ItemsSourceProviderProperty = DependencyProperty.Register(
      nameof(ItemsSourceProvider),
      typeof(IRadialHaloViewModelProvider),
      typeof(MelmedexHaloStalkerOptionsControl),
      new PropertyMetadata(null));

    static MelmedexHaloStalkerOptionsControl()
    {
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
        typeof(MelmedexHaloStalkerOptionsControl),
        new FrameworkPropertyMetadata(typeof(MelmedexHaloStalkerOptionsControl)));

      // Halo items of this subclass get MelmedexRadialHaloOptionsControlItem containers.
      HaloItemContainerTypeProperty.OverrideMetadata(
        typeof(MelmedexHaloStalkerOptionsControl),
        new PropertyMetadata(typeof(MelmedexRadialHaloOptionsControlItem)));
    }

    public MelmedexHaloStalkerOptionsControl()
    {
      HaloItemTemplate = Templates.DataTemplates.IRadialButtonBaseViewModel;

      // The control handles its own event, so the subscription lives exactly as long as the
      // control.
      FocusChanged += MelmedexHaloStalkerOptionsControl_FocusChanged;
    }

    public IRadialHaloViewModelProvider ItemsSourceProvider
    {
      get => (IRadialHaloViewModelProvider)GetValue(ItemsSourceProviderProperty);
      set => SetValue(ItemsSourceProviderProperty, value);
    }

    private void MelmedexHaloStalkerOptionsControl_FocusChanged(object sender, MelmedexHaloStalkerFocusChangedEventArgs e)
    {
      // No provider so just return
      if (ItemsSourceProvider == null)
      {
        return;
      }

      // Keyed by view model, so when nested elements share one inherited DataContext the later,
      // outer element overwrites the earlier. For example, a Border inside a Grid that both carry
      // view model X leaves X mapped to the Grid.
      var options = new Dictionary<IOptionBaseViewModel, FrameworkElement>();

      // Search back up the tree adding to the collection of options and stop when we get to the root or
      // when the dependency object is not in keyboard focus.
      for (var element = e.FocusedElement;
        element != null && element != this && element.IsKeyboardFocusWithin;
        element = VisualTreeHelper.GetParent(element) as FrameworkElement)
      {
        if (element.DataContext is IOptionBaseViewModel viewModel &&
          !"IsIOptionBaseViewModelTemplate".Equals(element.Tag))
        {
          options[viewModel] = element;
        }
      }

      foreach (var viewModel in options.Keys)
      {
        // The alignment is rebuilt from the event on every pass, because the provider may change
        // it through ref. A rejected attempt therefore does not carry its change into the next
        // view model.
        OptionVerticalAlignment _verticalAlignment = (OptionVerticalAlignment)_converter.ConvertBack(e.VerticalAlignment, null, null, System.Globalization.CultureInfo.CurrentCulture);
        var source = ItemsSourceProvider.GetOptions(
          viewModel, ref _verticalAlignment);

        // A null or empty result moves on to the next view model; the first non-empty one ends the
        // search.
        if (source != null && source.Any())
        {
          e.HaloItemsSource = source;
          // The halo is moved to the element tied to the chosen view model, which may be an
          // ancestor of the element that actually took focus.
          e.FocusedElement = options[viewModel];
          e.VerticalAlignment = (VerticalAlignment)_converter.Convert(_verticalAlignment, null, null, System.Globalization.CultureInfo.CurrentCulture);
          break;
        }
      }
    }
  }
}
