using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Melmedex.Toolkit.Wpf.Controls.Automation;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.Table
{
    /// <summary>
    /// Represents the MelmedexDataGrid class, which is an enhanced WPF DataGrid control with additional features for row selection and styling.
    /// </summary>
    public class MelmedexDataGrid : DataGrid
    {
        #region Fields and Constructors

        /// <summary>
        /// Gets the routed command to select or unselect all rows.
        /// </summary>
        public static readonly RoutedCommand SelectAndUnselectAllRowsCommand = new RoutedCommand();

        /// <summary>
        /// Nullable to carry three states: false for none, true for all, and null for some rows
        /// selected. It is written only by UpdateAllRowsSelected.
        /// </summary>
        private static readonly DependencyPropertyKey AllRowsSelectedPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(AllRowsSelected), typeof(bool?), typeof(MelmedexDataGrid),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// DependencyProperty for the AllRowsSelected property.
        /// </summary>
        public static readonly DependencyProperty AllRowsSelectedProperty = AllRowsSelectedPropertyKey.DependencyProperty;

        /// <summary>
        /// DependencyProperty for the UseBordersForRows attached property.
        /// </summary>
        public static readonly DependencyProperty UseBordersForRowsProperty =
            DependencyProperty.RegisterAttached(nameof(UseBordersForRows), typeof(bool), typeof(MelmedexDataGrid),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// DependencyProperty for the ShowReadOnlyCells attached property.
        /// </summary>
        public static readonly DependencyProperty ShowReadOnlyCellsProperty =
            DependencyProperty.RegisterAttached(nameof(ShowReadOnlyCells), typeof(bool), typeof(MelmedexDataGrid),
                new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The default matches the DataGrid default of FullRow. OnPropertyChanged copies
        /// SelectionUnit here only when it changes, so an unchanged grid relies on this default. It
        /// is inherited so rows and cells can read it through GetGridSelectionUnit.
        /// </summary>
        private static readonly DependencyPropertyKey GridSelectionUnitPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("GridSelectionUnit", typeof(DataGridSelectionUnit), typeof(MelmedexDataGrid),
                new FrameworkPropertyMetadata(DataGridSelectionUnit.FullRow, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// DependencyProperty for the GridSelectionUnit attached property.
        /// </summary>
        public static readonly DependencyProperty GridSelectionUnitProperty = GridSelectionUnitPropertyKey.DependencyProperty;

        /// <summary>
        /// DependencyProperty for the ShowIndividualSelectedCells attached property.
        /// </summary>
        public static readonly DependencyProperty ShowIndividualSelectedCellsProperty =
            DependencyProperty.RegisterAttached(nameof(ShowIndividualSelectedCells), typeof(bool), typeof(MelmedexDataGrid),
                new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// DependencyProperty for the ScrollContentBorderThickness property.
        /// </summary>
        public static readonly DependencyProperty ScrollContentBorderThicknessProperty =
            DependencyProperty.Register(nameof(ScrollContentBorderThickness), typeof(Thickness), typeof(MelmedexDataGrid),
                new FrameworkPropertyMetadata(new Thickness(0, 0, 0, 0)));

        /// <summary>
        /// Identifies the <see cref="AboveContentVisibleProperty" /> attached dependency property key.
        /// </summary>
        public static readonly DependencyPropertyKey AboveContentVisiblePropertyKey =
            DependencyProperty.RegisterAttachedReadOnly(nameof(AboveContentVisible), typeof(bool), typeof(MelmedexDataGrid),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the <see cref="AboveContentVisibleProperty" /> attached dependency property.
        /// </summary>
        public static readonly DependencyProperty AboveContentVisibleProperty = AboveContentVisiblePropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="BelowContentVisiblePropertyKey" /> attached dependency property key.
        /// </summary>
        public static readonly DependencyPropertyKey BelowContentVisiblePropertyKey =
            DependencyProperty.RegisterAttachedReadOnly(nameof(BelowContentVisible), typeof(bool), typeof(MelmedexDataGrid),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the <see cref="BelowContentVisibleProperty" /> attached dependency property.
        /// </summary>
        public static readonly DependencyProperty BelowContentVisibleProperty = BelowContentVisiblePropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="ActiveItem" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty ActiveItemProperty =
            DependencyProperty.RegisterAttached(nameof(ActiveItem), typeof(object), typeof(MelmedexDataGrid),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the <see cref="EditModeCheckBoxAlwaysEnabled" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty EditModeCheckBoxAlwaysEnabledProperty =
            DependencyProperty.RegisterAttached(nameof(EditModeCheckBoxAlwaysEnabled), typeof(bool), typeof(MelmedexDataGrid),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the <see cref="SelectionChangedCommand" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectionChangedCommandProperty =
            DependencyProperty.Register("SelectionChangedCommand", typeof(ICommand), typeof(MelmedexDataGrid), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Set from the template part "DG_ScrollViewer". While it is null, the off-screen
        /// indicators stay false.
        /// </summary>
        private ScrollViewer _gridScrollViewer;

        /// <summary>
        /// Static constructor to initialize the type metadata for the MelmedexDataGrid class.
        /// </summary>
        static MelmedexDataGrid()
        {
            // Makes the theme style keyed by MelmedexDataGrid apply instead of the base DataGrid
            // style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexDataGrid), new FrameworkPropertyMetadata(typeof(MelmedexDataGrid)));
        }

        /// <summary>
        /// Initializes a new instance of the MelmedexDataGrid class.
        /// </summary>
        public MelmedexDataGrid()
        {
            // Add the command binding to the delegate for command execution.
            CommandBindings.Add(new CommandBinding(SelectAndUnselectAllRowsCommand, ExecutedSelectAndUnselectAllRowsCommand));

            // Loaded recomputes the indicators because ActiveItem can be set before the template
            // supplies the scroll viewer.
            Loaded += MelmedexDataGrid_Loaded;
            SelectionChanged += MelmedexDataGridSelectionChanged;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether all rows are selected in the data grid.
        /// </summary>
        public bool? AllRowsSelected
        {
            get => (bool?)GetValue(AllRowsSelectedProperty);
            private set => SetValue(AllRowsSelectedPropertyKey, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether rows should use borders for styling.
        /// </summary>
        public bool UseBordersForRows
        {
            get => (bool)GetValue(UseBordersForRowsProperty);
            set => SetValue(UseBordersForRowsProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether read-only cells should be displayed with a special style.
        /// </summary>
        public bool ShowReadOnlyCells
        {
            get => (bool)GetValue(ShowReadOnlyCellsProperty);
            set => SetValue(ShowReadOnlyCellsProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether individual cells should be highlighted when selected instead of entire rows.
        /// </summary>
        public bool ShowIndividualSelectedCells
        {
            get => (bool)GetValue(ShowIndividualSelectedCellsProperty);
            set => SetValue(ShowIndividualSelectedCellsProperty, value);
        }

        /// <summary>
        /// Gets or sets the border thickness of the scroll content.
        /// </summary>
        public Thickness ScrollContentBorderThickness
        {
            get => (Thickness)GetValue(ScrollContentBorderThicknessProperty);
            set => SetValue(ScrollContentBorderThicknessProperty, value);
        }

        /// <summary>
        /// Gets a value that indicates whether content above the viewport is visible.
        /// </summary>
        public bool AboveContentVisible
        {
            get => (bool)GetValue(AboveContentVisibleProperty);
            private set => SetValue(AboveContentVisiblePropertyKey, value);
        }

        /// <summary>
        /// Gets a value that indicates whether content below the viewport is visible.
        /// </summary>
        public bool BelowContentVisible
        {
            get => (bool)GetValue(BelowContentVisibleProperty);
            private set => SetValue(BelowContentVisiblePropertyKey, value);
        }

        /// <summary>
        /// Gets or sets the active item of the <see cref="MelmedexDataGrid" />.
        /// </summary>
        public object ActiveItem
        {
            get => GetValue(ActiveItemProperty);
            set => SetValue(ActiveItemProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the edit mode check box is always enabled. This is used for single-selection
        /// mode on checkbox because the checkbox can be checked by a single click only, but for consistence with the traditional
        /// use of checkbox elements, we want also to be able to check and uncheck it with an edit click.
        /// </summary>
        public object EditModeCheckBoxAlwaysEnabled
        {
            get => GetValue(EditModeCheckBoxAlwaysEnabledProperty);
            set => SetValue(EditModeCheckBoxAlwaysEnabledProperty, value);
        }

        /// <summary>
        /// Gets or sets a command to be executed when the selection changes.
        /// </summary>
        public ICommand SelectionChangedCommand
        {
            get { return (ICommand)GetValue(SelectionChangedCommandProperty); }
            set { SetValue(SelectionChangedCommandProperty, value); }
        }

        /// <summary>
        /// Gets a value that indicates whether rows should use borders.
        /// </summary>
        /// <remarks>This attached property applies to the visual tree which the target element is in.</remarks>
        public static bool GetUseBordersForRows(DependencyObject obj)
        {
            return (bool)obj.GetValue(UseBordersForRowsProperty);
        }

        /// <summary>
        /// Sets a value that indicates whether rows should use borders.
        /// </summary>
        /// <remarks>This attached property applies to the visual tree which the target element is in.</remarks>
        public static void SetUseBordersForRows(DependencyObject obj, bool value)
        {
            obj.SetValue(UseBordersForRowsProperty, value);
        }

        /// <summary>
        /// Gets a value that indicates whether read-only cells are shown with a distinctive style.
        /// </summary>
        /// <remarks>This attached property applies to the visual tree which the target element is in.</remarks>
        public static bool GetShowReadOnlyCells(DependencyObject obj)
        {
            return (bool)obj.GetValue(ShowReadOnlyCellsProperty);
        }

        /// <summary>
        /// Sets a value that indicates whether read-only cells are shown with a distinctive style.
        /// </summary>
        /// <remarks>This attached property applies to the visual tree which the target element is in.</remarks>
        public static void SetShowReadOnlyCells(DependencyObject obj, bool value)
        {
            obj.SetValue(ShowReadOnlyCellsProperty, value);
        }

        /// <summary>
        /// Gets a value that determines the grid selection unit of the container owner.
        /// </summary>
        /// <remarks>This attached property applies to the visual tree which the target element is in.</remarks>
        public static DataGridSelectionUnit GetGridSelectionUnit(DependencyObject obj)
        {
            return (DataGridSelectionUnit)obj.GetValue(GridSelectionUnitProperty);
        }

        /// <summary>
        /// Gets a value that indicates whether individual cells are highlighted instead of entire rows.
        /// </summary>
        /// <remarks>This attached property applies to the visual tree which the target element is in.</remarks>
        public static bool GetShowIndividualSelectedCells(DependencyObject obj)
        {
            return (bool)obj.GetValue(ShowIndividualSelectedCellsProperty);
        }

        /// <summary>
        /// Sets a value that indicates whether individual cells are highlighted instead of entire rows.
        /// </summary>
        /// <remarks>This attached property applies to the visual tree which the target element is in.</remarks>
        public static void SetShowIndividualSelectedCells(DependencyObject obj, bool value)
        {
            obj.SetValue(ShowIndividualSelectedCellsProperty, value);
        }

        /// <summary>
        /// Gets a value that indicates whether the content above the viewport is visible.
        /// </summary>
        /// <remarks>This attached property applies to the visual tree which the target element is in.</remarks>
        /// <param name="obj">The object to which the attached property is written.</param>
        public static bool GetAboveContentVisible(DependencyObject obj)
        {
            return (bool)obj.GetValue(AboveContentVisibleProperty);
        }

        /// <summary>
        /// Gets a value that indicates whether the content below the viewport is visible.
        /// </summary>
        /// <remarks>This attached property applies to the visual tree which the target element is in.</remarks>
        public static bool GetBelowContentVisible(DependencyObject obj)
        {
            return (bool)obj.GetValue(BelowContentVisibleProperty);
        }

        /// <summary>
        /// Gets the value of the active item.
        /// </summary>
        /// <param name="obj">The object instance owning the property.</param>
        public static object GetActiveItem(DependencyObject obj)
        {
            return obj.GetValue(ActiveItemProperty);
        }

        /// <summary>
        /// Sets the value of the active item.
        /// </summary>
        /// <param name="obj">The object instance owning the property.</param>
        /// <param name="value">The value to set the property too.</param>
        public static void SetActiveItem(DependencyObject obj, object value)
        {
            obj.SetValue(ActiveItemProperty, value);
        }

        /// <summary>
        /// Gets a value that indicates whether the edit mode check box is always enabled. This is used for single-selection
        /// mode on checkbox because the checkbox can be checked by a single click only, but for consistence with the traditional
        /// use of checkbox elements, we want also to be able to check and uncheck it with an edit click.
        /// </summary>
        public static bool GetEditModeCheckBoxAlwaysEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(EditModeCheckBoxAlwaysEnabledProperty);
        }

        /// <summary>
        /// Sets a value that indicates whether the edit mode check box is always enabled. This is used for single-selection
        /// mode on checkbox because the checkbox can be checked by a single click only, but for consistence with the traditional
        /// use of checkbox elements, we want also to be able to check and uncheck it with an edit click.
        /// </summary>
        public static void SetEditModeCheckBoxAlwaysEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(EditModeCheckBoxAlwaysEnabledProperty, value);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a container that's used to display or edit the specified item.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Rows are generated as MelmedexDataGridRow. The row header click handler looks for
            // that type with FindParent, so another row type would disable header selection.
            return new MelmedexDataGridRow();
        }

        /// <summary>
        /// Determines the type of container that's used to display or edit the specified item.
        /// </summary>
        /// <param name="item">The item being queried.</param>
        /// <returns>True if the item is an MelmedexDataGridRow, otherwise false.</returns>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is MelmedexDataGridRow;
        }

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call ApplyTemplate. In
        /// simplest terms, this means the method is called just before a UI element displays in an application.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The weak event manager does not keep this grid alive through the scroll viewer's
            // handler list. If the template lacks the named part, no scroll tracking happens.
            if (Template.FindName("DG_ScrollViewer", this) is ScrollViewer gridScrollViewer)
            {
                _gridScrollViewer = gridScrollViewer;
                WeakEventManager<ScrollViewer, ScrollChangedEventArgs>.AddHandler(_gridScrollViewer, "ScrollChanged", HandleScrollChangedEvent);
            }

            base.OnApplyTemplate();
        }

        /// <summary>
        /// Called when a dependency property value changes.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // SelectionUnit is mirrored into the read-only inherited property before the base
            // call, so descendants see the new unit.
            if (e.Property == SelectionUnitProperty)
            {
                SetValue(GridSelectionUnitPropertyKey, SelectionUnit);
            }

            // A new ActiveItem recomputes the indicators immediately, without waiting for a
            // scroll.
            if (e.Property == ActiveItemProperty)
            {
                DetermineActiveItemPosition();
            }

            base.OnPropertyChanged(e);
        }

        /// <inheritdoc/>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Header clicks are handled here, in the preview phase, before the base grid applies
            // its own click selection. Clicks outside a row header fall through unchanged.
            bool isShiftKeyDown = Keyboard.Modifiers.HasFlag(ModifierKeys.Shift);

            if (e.OriginalSource is FrameworkElement originalSource &&
                originalSource.FindParent<MelmedexDataGridRowHeader>() is not null)
            {
                MelmedexDataGridRow clickedRow = originalSource.FindParent<MelmedexDataGridRow>();
                object clickedItem = ItemContainerGenerator.ItemFromContainer(clickedRow);

                // Both the row and its item are required. A click that does not resolve to a data
                // item is left to the default handling.
                if (clickedRow is not null && clickedItem is not null)
                {
                    // Get the selected items in the datagrid
                    var selected = SelectedItems;

                    // Get the items availabled in the datagrid
                    var currentItems = Items;

                    // A range is built only when Shift is held and something is already selected.
                    // Otherwise the else branch toggles the clicked row.
                    if (isShiftKeyDown && selected.Count > 0)
                    {

                        // The anchor is the last entry in SelectedItems, which is not necessarily
                        // the lowest or highest selected index.
                        object lastSelected = selected[selected.Count - 1];

                        // Get the index of the last item selected
                        int indexOfLast = currentItems.IndexOf(lastSelected);
                        int indexOfClicked = currentItems.IndexOf(clickedItem);

                        // If either item is no longer in Items, the event is not handled and the
                        // base grid processes the click.
                        if (lastSelected is not null && indexOfLast > -1 && indexOfClicked > -1)
                        {

                            // The range is inclusive at both ends, and rows already selected are
                            // skipped so none is added twice. Existing selections outside the
                            // range are kept. For example, anchor 7 and click 3 add rows 3 through
                            // 7.
                            if (indexOfLast > indexOfClicked)
                            {
                                // Backward selection
                                for (int i = indexOfClicked; i <= indexOfLast; i++)
                                {
                                    if (!SelectedItems.Contains(Items[i]))
                                    {
                                        SelectedItems.Add(Items[i]);
                                    }
                                }

                                // Marking the event handled stops the base grid from replacing the
                                // range with a single-row selection.
                                e.Handled = true;
                            }
                            else if (indexOfClicked > indexOfLast)
                            {
                                // Forward selection
                                for (int i = indexOfLast; i <= indexOfClicked; i++)
                                {
                                    if (!SelectedItems.Contains(Items[i]))
                                    {
                                        SelectedItems.Add(Items[i]);
                                    }
                                }

                                // Clicking the anchor row itself matches neither branch. That
                                // click stays unhandled and goes to the base grid.
                                e.Handled = true;
                            }
                        }

                    }
                    else
                    {
                        // Toggle selection for the clicked row if Shift is not pressed or nothing is selected
                        clickedRow.IsSelected = !clickedRow.IsSelected;
                        // Plain header clicks toggle one row without clearing the others, so
                        // header clicks build a multi-selection.
                        e.Handled = true;
                    }
                }
            }
        }

        #endregion

        #region Implementations

        private void ExecutedSelectAndUnselectAllRowsCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // In single-selection mode the command does nothing.
            if (CanSelectMultipleItems)
            {
                // Any existing selection, partial or full, is cleared. Only an empty selection
                // selects everything.
                if (SelectedItems.Count == 0)
                {
                    SelectAll();
                }
                else
                {
                    UnselectAll();
                }
            }
        }

        private void MelmedexDataGridSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The tri-state flag is refreshed before the command runs, so the command sees a
            // current AllRowsSelected.
            UpdateAllRowsSelected();

            if (SelectionChangedCommand is not null)
            {
                // The command receives a new list holding the selection at this moment, not the
                // live SelectedItems collection.
                List<object> change = new List<object>();
                foreach (object item in SelectedItems)
                {
                    change.Add(item);
                }

                SelectionChangedCommand.Execute(change);
            }
        }

        /// <summary>
        /// Updates the value for the All Rows Selected property.
        /// </summary>
        protected void UpdateAllRowsSelected()
        {
            // An empty grid gives false, because the zero-count check comes first. It never
            // reports all rows selected.
            if (SelectedItems.Count == 0)
            {
                // Not a single item is selected.
                AllRowsSelected = false;
            }
            else if (SelectedItems.Count == Items.Count - (Items.Contains(CollectionView.NewItemPlaceholder) ? 1 : 0))
            {
                // All items are selected.
                AllRowsSelected = true;
            }
            else
            {
                // Some items are selected.
                AllRowsSelected = null;
            }
        }

        private void MelmedexDataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            DetermineActiveItemPosition();
        }

        private void HandleScrollChangedEvent(object sender, ScrollChangedEventArgs e)
        {
            // Horizontal-only scrolling is ignored. The indicators are recomputed on vertical
            // movement, or when the viewport height changes by the same nonzero amount as the
            // extent.
            if (e.VerticalChange != 0 || (e.ViewportHeightChange is not 0 && e.ViewportHeightChange == e.ExtentHeightChange))
            {
                DetermineActiveItemPosition();
            }
        }

        private void DetermineActiveItemPosition()
        {
            // With no scroll viewer or no active item, both indicators are cleared.
            if (_gridScrollViewer is null || ActiveItem is null)
            {
                AboveContentVisible = false;
                BelowContentVisible = false;
                return;
            }

            // An active item that is not among Items clears both indicators.
            int index = Items.IndexOf(ActiveItem);
            if (index < 0 || index >= Items.Count)
            {
                AboveContentVisible = false;
                BelowContentVisible = false;
                return;
            }

            // Offsets are compared with the item index, so VerticalOffset and ViewportHeight are
            // read as row counts. For example, offset 10 and viewport 5 give visible rows 10 to
            // 14.
            double topOffset = _gridScrollViewer.VerticalOffset;
            double bottomOffset = topOffset + _gridScrollViewer.ViewportHeight - 1;
            // Inside the viewport, neither indicator shows. Above it, only AboveContentVisible is
            // set. The fall-through sets only BelowContentVisible, so the two are never both true.
            if (index >= topOffset && index <= bottomOffset)
            {
                AboveContentVisible = false;
                BelowContentVisible = false;
                return;
            }
            else if (index < topOffset)
            {
                AboveContentVisible = true;
                BelowContentVisible = false;
                return;
            }
            AboveContentVisible = false;
            BelowContentVisible = true;
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new MelmedexDataGridAutomationPeer(this);
        }
        #endregion
    }
}
