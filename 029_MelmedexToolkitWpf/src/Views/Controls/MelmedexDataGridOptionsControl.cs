/*
 * A data grid whose columns and rows come from an ITableSourceViewModel. Setting Source binds the
 * private ColumnViewModels property to the view model's Columns and binds ItemsSource to its Rows.
 * It also hands the control's own selection collection to the view model's SelectedRows. Whenever
 * the column collection is replaced or raises a change, every grid column is rebuilt. Grid
 * selection changes are mirrored into SelectedDataGridItems. A Source change clears that
 * collection rather than replacing it, so the reference given to SelectedRows keeps receiving
 * updates.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls.Table;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Table;

namespace Melmedex.Toolkit.Wpf.Views.Controls
{

  public class MelmedexDataGridOptionsControl : MelmedexDataGrid
  {

    /// <summary>
    /// Private and read-only from code. Its value only ever comes from the Columns binding set in
    /// SourcePropertyChanged, and its change callback moves the CollectionChanged subscription to
    /// the new collection.
    /// </summary>
    private static readonly DependencyProperty ColumnViewModelsProperty = DependencyProperty.Register(
      nameof(ColumnViewModels),
      typeof(ObservableCollection<ITableColumnViewModel>),
      typeof(MelmedexDataGridOptionsControl),
      new PropertyMetadata(null, ColumnViewModelsPropertyChanged));

    public static readonly DependencyProperty SourceProperty = DependencyProperty.Register(
      nameof(Source),
      typeof(ITableSourceViewModel),
      typeof(MelmedexDataGridOptionsControl),
      new PropertyMetadata(null, SourcePropertyChanged));

    public static readonly DependencyProperty SelectedDataGridItemsProperty = DependencyProperty.Register(
      nameof(SelectedDataGridItems),
      typeof(ObservableCollection<ITableRowViewModel>),
      typeof(MelmedexDataGridOptionsControl),
      new PropertyMetadata(null));

    static MelmedexDataGridOptionsControl()
    {
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
        typeof(MelmedexDataGridOptionsControl),
        new FrameworkPropertyMetadata(typeof(MelmedexDataGridOptionsControl)));
    }

    public MelmedexDataGridOptionsControl()
    {
      // Columns are built only by UpdateColumnDefinitions. With auto-generation on, the grid would
      // also add columns for the row view models' own properties.
      AutoGenerateColumns = false;

      // The registered default is null, so each grid gets its own collection here and no instance
      // shares one through property metadata.
      SelectedDataGridItems = new ObservableCollection<ITableRowViewModel>();
    }

    public ObservableCollection<ITableRowViewModel> SelectedDataGridItems
    {
      get => (ObservableCollection<ITableRowViewModel>)GetValue(SelectedDataGridItemsProperty);
      set => SetValue(SelectedDataGridItemsProperty, value);
    }

    public ITableSourceViewModel Source
    {
      get => (ITableSourceViewModel)GetValue(SourceProperty);
      set => SetValue(SourceProperty, value);
    }

    private ObservableCollection<ITableColumnViewModel> ColumnViewModels
    {
      get => (ObservableCollection<ITableColumnViewModel>)GetValue(ColumnViewModelsProperty);
    }

    private static void ColumnViewModelsPropertyChanged(
      DependencyObject d,
      DependencyPropertyChangedEventArgs e)
    {
      if (d is MelmedexDataGridOptionsControl control)
      {
        if (e.OldValue is ObservableCollection<ITableColumnViewModel> oldViewModels)
        {
          // Detaching the old collection stops it from rebuilding this grid's columns after it has
          // been replaced, and keeps it from holding a reference to the grid.
          oldViewModels.CollectionChanged -= control.ColumnViewModelsCollectionChanged;
        }

        if (e.NewValue is ObservableCollection<ITableColumnViewModel> newViewModels)
        {
          newViewModels.CollectionChanged += control.ColumnViewModelsCollectionChanged;
        }

        // This also runs when the new value is null, which leaves the grid with no columns.
        control.UpdateColumnDefinitions();
      }
    }

    private static void SourcePropertyChanged(
      DependencyObject d,
      DependencyPropertyChangedEventArgs e)
    {
      if (d is MelmedexDataGridOptionsControl control)
      {
        // Rows selected under the previous source must not stay in the shared collection for the
        // new one.
        control.SelectedDataGridItems.Clear();

        if (e.NewValue is ITableSourceViewModel viewModel)
        {
          // A path binding, not a one-off read, so a property change on Columns swaps
          // ColumnViewModels and the columns are rebuilt.
          var columns = new Binding("Columns") { Source = viewModel };
          control.SetBinding(ColumnViewModelsProperty, columns);

          var rows = new Binding("Rows") { Source = viewModel };
          control.SetBinding(ItemsSourceProperty, rows);

          // The view model gets this very instance, so the adds and removes made in
          // OnSelectionChanged are visible to it directly.
          viewModel.SelectedRows = control.SelectedDataGridItems;
        }
        else
        {
          // Clearing the ColumnViewModels binding returns it to its null default, and its callback
          // then empties the column list.
          BindingOperations.ClearBinding(control, ColumnViewModelsProperty);
          BindingOperations.ClearBinding(control, ItemsSourceProperty);
        }
      }
    }

    protected override void OnSelectionChanged(SelectionChangedEventArgs e)
    {
      base.OnSelectionChanged(e);

      // Items that are not ITableRowViewModel are skipped in both loops. Removing an item that is
      // not in the collection does nothing.
      foreach (object item in e.AddedItems)
      {
        if (item is ITableRowViewModel viewModel)
        {
          SelectedDataGridItems.Add(viewModel);
        }
      }

      foreach (object item in e.RemovedItems)
      {
        if (item is ITableRowViewModel viewModel)
        {
          SelectedDataGridItems.Remove(viewModel);
        }
      }
    }

    private void ColumnViewModelsCollectionChanged(
      object sender,
      NotifyCollectionChangedEventArgs e)
    {
      UpdateColumnDefinitions();
    }

    /// <summary>
    /// Column position maps to an index into each row's Options. For example, three column view
    /// models give columns bound to Options[0], Options[1] and Options[2]. Each row's Options must
    /// therefore be in the same order as the columns. Hidden columns still take an index.
    /// </summary>
    private void UpdateColumnDefinitions()
    {
      Columns.Clear();

      if (ColumnViewModels is ObservableCollection<ITableColumnViewModel> viewModels &&
        viewModels.Any())
      {
        int index = 0;
        foreach (var viewModel in viewModels)
        {
          // Binding to the Options for this row index
          var optionsBinding = new Binding($"{nameof(ITableRowViewModel.Options)}[{index}]");

          // Create a data template with the options template
          var template = new DataTemplate
          {
            DataType = typeof(ITableRowViewModel)
          };
          var content = new FrameworkElementFactory(typeof(ContentControl));
          content.SetBinding(ContentControl.ContentProperty, optionsBinding);
          // Every cell uses the same shared option template, whatever the option's kind.
          content.SetValue(ContentControl.ContentTemplateProperty, Templates.DataTemplates.IOptionBaseViewModel);
          template.VisualTree = content;

          // Create the binding for the Visibility based off the column Visible property
          var visibilityBinding = new Binding(nameof(viewModel.Visible))
          {
            Source = viewModel,
            Converter = new BooleanToVisibilityConverter()
          };

          // Template Column definition
          var columnDefinition = new DataGridTemplateColumn
          {
            CellTemplate = template,
            Header = viewModel
          };
          // DataGridColumn is not a FrameworkElement and has no SetBinding method of its own, so
          // the static helper is used.
          BindingOperations.SetBinding(columnDefinition, DataGridColumn.VisibilityProperty, visibilityBinding);

          Columns.Add(columnDefinition);

          ++index;
        }
      }
    }
  }
}
