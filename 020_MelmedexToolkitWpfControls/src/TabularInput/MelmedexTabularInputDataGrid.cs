/*
 * Extends a data grid for keyboard-driven cell-by-cell data entry. When a row whose IsNewItem is
 * true first begins editing, the grid snapshots its cell strings and flags it with the attached
 * IsNewRow property. When that row's edit ends with nothing changed and without Enter, the pending
 * add is cancelled and the item is passed to DeletedItemsAction. Arrow, Enter, Tab and Escape are
 * intercepted to move the selection between cells, and OnSelectedCellsChanged turns each new
 * selection into an edit. Sorting installs a custom comparer on the ItemsSource's default
 * ListCollectionView, handing it the new items collected since the last sort, and Reset
 * notifications from that view refresh the comparer's OldItems.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Controls.Table;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.TabularInput
{
    public class MelmedexTabularInputDataGrid : MelmedexDataGrid
    {
        /// <summary>
        /// Sentinel for "no position". It matches the -1 that DisplayIndex, IndexFromContainer and
        /// IList.IndexOf report when nothing is found, and it is also the unsorted default of
        /// SortColumnIndex.
        /// </summary>
        private const int NoIndex = -1;

        /// <summary>
        /// Callback for discarded new rows. OnRowEditEnding invokes it with a one-element list
        /// holding the item of an untouched new row after its pending add has been cancelled.
        /// </summary>
        public static readonly DependencyProperty DeletedItemsActionProperty =
            DependencyProperty.Register(nameof(DeletedItemsAction), typeof(Action<IList>), typeof(MelmedexTabularInputDataGrid), new PropertyMetadata(null));

        /// <summary>
        /// Tri-state flag attached to rows. Null means the row has never been seen as new, true
        /// means it is being edited as a new row, and false means its new-row edit has ended.
        /// Because UpdateCurrentEditRow only acts on null, the snapshot is taken at most once per
        /// row.
        /// </summary>
        public static readonly DependencyProperty IsNewRowProperty =
            DependencyProperty.RegisterAttached("IsNewRow", typeof(bool?), typeof(MelmedexTabularInputDataGrid), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// When true, OnCopyingRowClipboardContent leaves the clipboard content empty for every row
        /// that is not in SelectedItems.
        /// </summary>
        public static readonly DependencyProperty OnlyCopySelectedRowsToClipboardProperty =
            DependencyProperty.Register(nameof(OnlyCopySelectedRowsToClipboard), typeof(bool), typeof(MelmedexTabularInputDataGrid), new PropertyMetadata(false));

        public static readonly DependencyProperty AscendingSortMenuTextProperty =
            DependencyProperty.Register(nameof(AscendingSortMenuText), typeof(string), typeof(MelmedexTabularInputDataGrid), new PropertyMetadata(null));

        public static readonly DependencyProperty DescendingSortMenuTextProperty =
            DependencyProperty.Register(nameof(DescendingSortMenuText), typeof(string), typeof(MelmedexTabularInputDataGrid), new PropertyMetadata(null));

        public static readonly DependencyProperty NoSortMenuTextProperty =
            DependencyProperty.Register(nameof(NoSortMenuText), typeof(string), typeof(MelmedexTabularInputDataGrid), new PropertyMetadata(null));

        /// <summary>
        /// Position in Columns (not the display index) of the column last passed to SortColumn; -1
        /// when sorting was cleared or the column was not found.
        /// </summary>
        public static readonly DependencyProperty SortColumnIndexProperty =
            DependencyProperty.Register(nameof(SortColumnIndex), typeof(int), typeof(MelmedexTabularInputDataGrid), new PropertyMetadata(NoIndex));

        /// <summary>
        /// Direction last passed to SortColumn; null means no sort.
        /// </summary>
        public static readonly DependencyProperty SortDirectionProperty =
            DependencyProperty.Register(nameof(SortDirection), typeof(ListSortDirection?),
                typeof(MelmedexTabularInputDataGrid), new PropertyMetadata(null));

        static MelmedexTabularInputDataGrid()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexTabularInputDataGrid), new FrameworkPropertyMetadata(typeof(MelmedexTabularInputDataGrid)));
        }

        public MelmedexTabularInputDataGrid()
        {
            // Columns added later are told through OnColumnAddedToGrid; removed columns receive no
            // call.
            Columns.CollectionChanged += OnColumnsCollectionChanged;
        }

        /// <summary>
        /// Items of rows that began editing as new rows since the last SortColumn call. The same
        /// list instance is passed to each new sort comparer, and SortColumn clears it.
        /// </summary>
        private List<object> NewItems { get; } = new List<object>();

        /// <summary>
        /// Row set when a cell edit begins and reset to null when the row edit ends;
        /// GetTextBoxInEditCell and StopCellEditing read it.
        /// </summary>
        private DataGridRow CurrentEditRow { get; set; }

        public Action<IList> DeletedItemsAction
        {
            get => (Action<IList>)GetValue(DeletedItemsActionProperty);
            set => SetValue(DeletedItemsActionProperty, value);
        }

        /// <summary>
        /// Set by Enter so that a new row is kept even when none of its cells changed. It is reset
        /// whenever a row edit begins or ends.
        /// </summary>
        private bool IsUpdateExplicit { get; set; }

        /// <summary>
        /// Key seen by the previous OnPreviewKeyDown that ran to the end, so that two Escapes in a
        /// row can be detected.
        /// </summary>
        private Key LastKey { get; set; }

        /// <summary>
        /// Cell strings of a new row taken when its editing began, and compared again in
        /// OnRowEditEnding; null outside a new-row edit.
        /// </summary>
        private IDictionary<MelmedexTabularInputColumnBase, string> NewRowOriginalCellValues { get; set; }

        public bool OnlyCopySelectedRowsToClipboard
        {
            get => (bool)GetValue(OnlyCopySelectedRowsToClipboardProperty);
            set => SetValue(OnlyCopySelectedRowsToClipboardProperty, value);
        }

        /// <summary>
        /// Most recent comparer. It stays referenced after sorting is cleared, so Reset
        /// notifications still update its OldItems.
        /// </summary>
        private MelmedexTabularInputColumnSortComparer SortComparer { get; set; }

        /// <summary>
        /// Default view of ItemsSource; null while ItemsSource is null.
        /// </summary>
        private ListCollectionView View { get; set; }

        public string AscendingSortMenuText
        {
            get => (string)GetValue(AscendingSortMenuTextProperty);
            set => SetValue(AscendingSortMenuTextProperty, value);
        }

        public string DescendingSortMenuText
        {
            get => (string)GetValue(DescendingSortMenuTextProperty);
            set => SetValue(DescendingSortMenuTextProperty, value);
        }

        public string NoSortMenuText
        {
            get => (string)GetValue(NoSortMenuTextProperty);
            set => SetValue(NoSortMenuTextProperty, value);
        }

        public int SortColumnIndex
        {
            get => (int)GetValue(SortColumnIndexProperty);
            set => SetValue(SortColumnIndexProperty, value);
        }

        public ListSortDirection? SortDirection
        {
            get
            {
                return (ListSortDirection?)GetValue(SortDirectionProperty);
            }
            set => SetValue(SortDirectionProperty, value);
        }

        public static bool? GetIsNewRowProperty(DependencyObject obj)
        {
            return (bool?)obj.GetValue(IsNewRowProperty);
        }

        public static void SetIsNewRowProperty(DependencyObject obj, bool? value)
        {
            obj.SetValue(IsNewRowProperty, value);
        }

        protected override void OnBeginningEdit(DataGridBeginningEditEventArgs e)
        {
            base.OnBeginningEdit(e);

            // Resetting the key memory makes the first Escape of a fresh edit only clear the
            // selection instead of cancelling the row.
            LastKey = Key.None;

            UpdateCurrentEditRow(e.Row);
        }

        protected override void OnRowEditEnding(DataGridRowEditEndingEventArgs e)
        {
            // Only rows flagged as new are checked for changes; edits of existing rows pass
            // straight to the base class.
            if (GetIsRowNew(e.Row))
            {
                // False rather than null, so a later edit of the same row is not treated as new
                // again.
                SetIsNewRowProperty(e.Row, false);

                IDictionary<MelmedexTabularInputColumnBase, string> cellValues = GetCellValues(e.Row.Item);

                bool needsUpdate = false;
                // A new row counts as changed if any tabular column present in both maps now shows
                // a different string, e.g. a snapshot of "" against a current "12" sets
                // needsUpdate.
                foreach (DataGridColumn column in Columns)
                {
                    if (column is MelmedexTabularInputColumnBase abstractColumn && NewRowOriginalCellValues.ContainsKey(abstractColumn) && cellValues.ContainsKey(abstractColumn))
                    {
                        if (NewRowOriginalCellValues[abstractColumn] != cellValues[abstractColumn])
                        {
                            needsUpdate = true;
                            break;
                        }
                    }
                }

                // An untouched new row left without Enter (for example by clicking elsewhere or by
                // Tab) is dropped. The view's add and the grid's edits are cancelled, then the
                // item is reported.
                if (IsUpdateExplicit == false && needsUpdate == false)
                {
                    object item = e.Row?.Item;
                    CancelPendingUpdates();

                    List<object> deletedItems = new List<object>();
                    if (item != null)
                    {
                        deletedItems.Add(item);
                        DeletedItemsAction?.Invoke(deletedItems);
                    }
                }
                NewRowOriginalCellValues = null;
            }

            // State is cleared before the base call, so handlers raised from it see no row being
            // edited.
            CurrentEditRow = null;
            IsUpdateExplicit = false;
            base.OnRowEditEnding(e);
        }

        private void OnColumnsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (object newItem in e.NewItems)
                {
                    (newItem as MelmedexTabularInputColumnBase)?.OnColumnAddedToGrid();
                }
            }
        }

        /// <summary>
        /// The base method is not called. Each cell's text comes from the column's
        /// GetCellContentAsString, and columns that are not tabular contribute an empty string.
        /// </summary>
        protected override void OnCopyingRowClipboardContent(DataGridRowClipboardEventArgs args)
        {
            if (OnlyCopySelectedRowsToClipboard && !SelectedItems.Contains(args.Item))
            {
                return;
            }

            // The range is inclusive and uses display indexes, so columns are looked up by
            // DisplayIndex because their order in Columns can differ from the order shown.
            for (int i = args.StartColumnDisplayIndex; i <= args.EndColumnDisplayIndex; i++)
            {
                DataGridColumn column = Columns.FirstOrDefault(c => c.DisplayIndex == i);
                if (column == null)
                {
                    // A gap in the display indexes ends the row early, with only the cells found
                    // so far.
                    return;
                }

                string cellContentAsString = string.Empty;
                if (column is MelmedexTabularInputColumnBase abstractColumn)
                {
                    cellContentAsString = abstractColumn.GetCellContentAsString(args.Item);
                }

                args.ClipboardRowContent.Add(new DataGridClipboardCellContent(args.Item, column, cellContentAsString));
            }
        }

        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            if (IsKeyboardFocusWithin == false)
            {
                // Dropping the current cell when focus leaves the grid means no cell is still
                // current when focus comes back.
                CurrentCell = new DataGridCellInfo();
            }
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            UpdateAllRowsSelected();
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Read before any key handling, because committing the row runs OnRowEditEnding, which
            // clears the flag and CurrentEditRow.
            bool isRowNew = GetIsRowNew(CurrentEditRow);

            if (e.Key == Key.C && Keyboard.Modifiers == ModifierKeys.Control)
            {
                IList<DataGridCellInfo> selectedCells = SelectedCells;
                // Only multi-cell selections are copied here and marked handled; a single cell
                // falls through to the base class.
                if (selectedCells != null && selectedCells.Count > 1)
                {
                    ApplicationCommands.Copy.Execute(null, this);
                    e.Handled = true;
                }
            }

            // Right arrow moves the caret while text remains after it and moves to the next column
            // only at the end, e.g. text "123" with caret 1 stays in the box, caret 3 navigates.
            // The early return skips the LastKey update and the base call.
            if (e.Key == Key.Right)
            {
                TextBox textBoxInEditCell = GetTextBoxInEditCell();
                if (textBoxInEditCell != null)
                {
                    int caretIndex = textBoxInEditCell.CaretIndex;
                    int textLength = textBoxInEditCell.Text.Length;
                    if (caretIndex < textLength)
                    {
                        return;
                    }
                }

                NavigateHorizontal(1);
                e.Handled = true;
            }

            // Left arrow leaves the cell only when the caret is at position 0.
            if (e.Key == Key.Left)
            {
                TextBox textBoxInEditCell = GetTextBoxInEditCell();
                if (textBoxInEditCell != null)
                {
                    int caretIndex = textBoxInEditCell.CaretIndex;
                    if (caretIndex > 0)
                    {
                        return;
                    }
                }

                NavigateHorizontal(-1);
                e.Handled = true;
            }

            // Up and Down always change rows, even inside a text box.
            if (e.Key == Key.Down)
            {
                NavigateVertical(1);
                e.Handled = true;
            }

            if (e.Key == Key.Up)
            {
                NavigateVertical(-1);
                e.Handled = true;
            }

            // Enter marks the commit as explicit, so a new row survives even if unchanged.
            // Ctrl+Enter commits and starts editing again at the current cell, and for a new row
            // it first clears the selection and swallows the key. Plain Enter commits and moves
            // one row down.
            if (e.Key == Key.Enter)
            {
                IsUpdateExplicit = true;
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    if (isRowNew)
                    {
                        CommitEdit(DataGridEditingUnit.Row, false);
                        SelectedCells.Clear();
                        BeginEdit();
                        e.Handled = true;
                    }
                    else
                    {
                        CommitEdit(DataGridEditingUnit.Row, false);
                        BeginEdit();
                    }
                }
                else
                {
                    CommitEdit(DataGridEditingUnit.Row, false);
                    NavigateVertical(1);
                    e.Handled = true;
                }
            }

            // Tab on the last displayed column of a new row commits the row. The key is not marked
            // handled, so default Tab handling still follows.
            if (e.Key == Key.Tab && isRowNew)
            {
                DataGridCellInfo selectedCell = CurrentCell;
                if (selectedCell.IsValid && selectedCell.Column != null)
                {
                    if (selectedCell.Column.DisplayIndex == Columns.Count - 1)
                    {
                        CommitEdit(DataGridEditingUnit.Row, true);
                    }
                }
            }

            // The first Escape clears the selection; a second consecutive Escape cancels the whole
            // row edit.
            if (e.Key == Key.Escape)
            {
                if (LastKey == Key.Escape)
                {
                    CancelEdit(DataGridEditingUnit.Row);
                    e.Handled = true;
                }
                else
                {
                    SelectedCells.Clear();
                }
            }

            LastKey = e.Key;

            base.OnPreviewKeyDown(e);
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);

            // Clicking into the grid activates the application's main window when it is not
            // active.
            Window mainWindow = Application.Current?.MainWindow;
            if (mainWindow != null && !mainWindow.IsActive)
            {
                mainWindow.Activate();
            }

            if (this.InputHitTest(e.GetPosition(this)) is Visual visual)
            {
                // A click on a cell without Shift drops the earlier cell selection, so only
                // Shift-clicks extend it.
                if (Keyboard.IsKeyUp(Key.LeftShift) && Keyboard.IsKeyUp(Key.RightShift) && visual.FindAncestor<DataGridCell>() != null)
                {
                    UnselectAllCells();
                }

                // Clicking a column header ends the current cell edit without committing or
                // cancelling the row.
                if (visual.FindAncestor<DataGridColumnHeader>() != null)
                {
                    StopCellEditing();
                }
            }
        }

        protected override void OnPreviewMouseRightButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseRightButtonDown(e);
            if (this.InputHitTest(e.GetPosition(this)) is Visual visual)
            {
                // Right-clicking a header also ends the cell edit and clears the selection.
                if (visual.FindAncestor<DataGridColumnHeader>() != null)
                {
                    StopCellEditing();
                    SelectedCells?.Clear();
                }
            }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // Moves the CollectionChanged subscription from the old default view to the new one. A
            // source whose default view is not a ListCollectionView causes an exception; by then
            // View is already null and unsubscribed.
            if (e.Property == ItemsSourceProperty)
            {
                INotifyCollectionChanged oldView = View;
                if (oldView != null)
                {
                    oldView.CollectionChanged -= NotifyCollectionChangedOnCollectionChanged;
                }

                View = CollectionViewSource.GetDefaultView(ItemsSource) as ListCollectionView;
                INotifyCollectionChanged newView = View;
                if (newView != null)
                {
                    newView.CollectionChanged += NotifyCollectionChangedOnCollectionChanged;
                }

                if (View == null && ItemsSource != null)
                {
                    throw new InvalidOperationException("ItemsSource must have a default view.");
                }
            }
        }

        private void NotifyCollectionChangedOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // After a Reset, the comparer gets the view's current item order as OldItems. This
            // happens only once a comparer has been created.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                if (SortComparer != null)
                {
                    if (View != null)
                    {
                        SortComparer.OldItems = View.Cast<object>().ToList();
                    }
                }
            }
        }

        protected override void OnSelectedCellsChanged(SelectedCellsChangedEventArgs e)
        {
            base.OnSelectedCellsChanged(e);
            // Ctrl or Shift held means the user is extending a selection, so no edit starts. Tab
            // overrides that check, so Shift+Tab still begins editing.
            if (!Keyboard.IsKeyDown(Key.Tab))
            {
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                {
                    return;
                }
            }

            if (e.AddedCells != null && e.AddedCells.Count > 0)
            {
                // If the current cell is already selected and its DataGridCell is editing, the
                // edit is left alone rather than restarted.
                if (CurrentCell.IsValid)
                {
                    FrameworkElement cellContent = CurrentCell.Column.GetCellContent(CurrentCell.Item);
                    if (SelectedCells.Contains(CurrentCell) && cellContent?.Parent is DataGridCell dataGridCell && dataGridCell.IsEditing)
                    {
                        return;
                    }
                }

                // Makes the first added cell current and starts editing it. NavigateToCell relies
                // on this to turn a selection into an edit.
                CurrentCell = e.AddedCells[0];
                BeginEdit();
            }
        }

        /// <summary>
        /// Moves by display index without wrapping. For example, DisplayIndex 2 with increment 1
        /// selects the column shown at 3, and nothing happens past either edge.
        /// </summary>
        private void NavigateHorizontal(int increment)
        {
            DataGridCellInfo cell = CurrentCell;
            if (!CurrentCell.IsValid || CurrentCell.Column == null)
            {
                return;
            }

            int displayIndex = cell.Column.DisplayIndex;
            if (displayIndex == NoIndex)
            {
                return;
            }

            int index = displayIndex + increment;
            if (index < 0 || index > Columns.Count - 1)
            {
                return;
            }

            DataGridColumn column = ColumnFromDisplayIndex(index);
            if (column == null)
            {
                return;
            }

            NavigateToCell(new DataGridCellInfo(cell.Item, column));
        }

        /// <summary>
        /// Moves one row within the current column without wrapping. The target row's container
        /// must already be generated, otherwise ContainerFromIndex returns null and nothing
        /// happens.
        /// </summary>
        private void NavigateVertical(int increment)
        {
            DataGridCellInfo cell = CurrentCell;
            if (!cell.IsValid || cell.Column == null)
            {
                return;
            }

            DependencyObject row = ItemContainerGenerator.ContainerFromItem(cell.Item);
            if (row == null)
            {
                return;
            }

            int index = ItemContainerGenerator.IndexFromContainer(row);
            if (index == NoIndex)
            {
                return;
            }

            int nextIndex = index + increment;
            if (nextIndex < 0 || nextIndex > Items.Count - 1)
            {
                return;
            }

            DependencyObject nextRow = ItemContainerGenerator.ContainerFromIndex(nextIndex);
            if (nextRow == null)
            {
                return;
            }

            object item = ItemContainerGenerator.ItemFromContainer(nextRow);
            if (item == null)
            {
                return;
            }

            NavigateToCell(new DataGridCellInfo(item, cell.Column));
        }

        /// <summary>
        /// Clears the selection and selects the target DataGridCell, which raises
        /// OnSelectedCellsChanged and starts editing there. If the cell has no generated content,
        /// only the selection is cleared.
        /// </summary>
        private void NavigateToCell(DataGridCellInfo dataGridCellInfo)
        {
            var cell = dataGridCellInfo.Column.GetCellContent(dataGridCellInfo.Item);

            SelectedCells.Clear();
            if (cell?.Parent is DataGridCell dataGridCell)
            {
                dataGridCell.IsSelected = true;
            }
        }

        /// <summary>
        /// Finds the text box of the current cell in the row being edited. For a numeric combo box
        /// it returns the combo box's inner ComboTextBox; it returns null when no row is being
        /// edited.
        /// </summary>
        private TextBox GetTextBoxInEditCell()
        {
            TextBox textBoxInEditCell = null;
            if (CurrentEditRow != null)
            {
                if (CurrentCell.IsValid)
                {
                    if (CurrentCell.Column != null)
                    {
                        DependencyObject cellContent = CurrentCell.Column.GetCellContent(CurrentEditRow);
                        if (cellContent != null)
                        {
                            var comboBox = cellContent.FindChild<MelmedexNumericComboBox>();
                            textBoxInEditCell = comboBox != null ? comboBox.ComboTextBox : cellContent.FindChild<TextBox>();
                        }
                    }
                }
            }

            return textBoxInEditCell;
        }

        /// <summary>
        /// Turns off editing for the current cell of the edited row and clears CurrentCell, while
        /// the row edit itself stays open.
        /// </summary>
        public void StopCellEditing()
        {
            if (CurrentEditRow != null)
            {
                DataGridCellInfo selectedCell = CurrentCell;
                if (selectedCell.IsValid)
                {
                    selectedCell = CurrentCell;
                    if (selectedCell.Column != null)
                    {
                        selectedCell = CurrentCell;
                        if (selectedCell.Column.GetCellContent(CurrentEditRow)?.Parent is DataGridCell cell)
                        {
                            cell.IsEditing = false;
                        }

                        selectedCell = new DataGridCellInfo();
                        CurrentCell = selectedCell;
                    }
                }
            }
        }

        /// <summary>
        /// Cancels at the view level first (pending add, then item edit), then cancels the grid's
        /// cell edit and row edit.
        /// </summary>
        public void CancelPendingUpdates()
        {
            if (View.IsAddingNew)
            {
                View.CancelNew();
            }

            if (View.IsEditingItem)
            {
                View.CancelEdit();
            }

            CancelEdit(DataGridEditingUnit.Cell);
            CancelEdit(DataGridEditingUnit.Row);
        }

        /// <summary>
        /// Clears the current cell, then commits the view's item edit before its pending add; this
        /// does not go through the grid's CommitEdit.
        /// </summary>
        public void CommitPendingUpdates()
        {
            CurrentCell = new DataGridCellInfo();

            if (View != null)
            {
                if (View.IsEditingItem)
                {
                    View.CommitEdit();
                }

                if (View.IsAddingNew)
                {
                    View.CommitNew();
                }
            }
        }

        /// <summary>
        /// Maps each tabular column to its string for the item. Columns that are not tabular are
        /// left out, and a null item yields an empty map.
        /// </summary>
        private IDictionary<MelmedexTabularInputColumnBase, string> GetCellValues(object item)
        {
            Dictionary<MelmedexTabularInputColumnBase, string> cellValues = new Dictionary<MelmedexTabularInputColumnBase, string>();
            if (item != null)
            {
                foreach (var column in Columns)
                {
                    if (column is MelmedexTabularInputColumnBase abstractColumn)
                    {
                        cellValues[abstractColumn] = abstractColumn.GetCellContentAsString(item);
                    }
                }
            }
            return cellValues;
        }

        /// <summary>
        /// True only when the flag is explicitly true; a null row, an unset flag or false all give
        /// false.
        /// </summary>
        private bool GetIsRowNew(DataGridRow row)
        {
            if (row == null)
            {
                return false;
            }

            bool isRowNew = false;
            bool? isNewRowProperty = GetIsNewRowProperty(row);
            if (isNewRowProperty != null && isNewRowProperty.Value)
            {
                isRowNew = true;
            }

            return isRowNew;
        }

        /// <summary>
        /// A row is treated as new only the first time it begins editing with IsNewItem set and no
        /// flag yet. Then its cell strings are snapshot, it is flagged, its item joins NewItems and
        /// every tabular column shows its new-row watermark.
        /// </summary>
        private void UpdateCurrentEditRow(DataGridRow row)
        {
            CurrentEditRow = row;
            IsUpdateExplicit = false;

            bool? isNewRowProperty = GetIsNewRowProperty(row);
            if (row != null && row.IsNewItem && !isNewRowProperty.HasValue)
            {
                NewRowOriginalCellValues = GetCellValues(row.Item);
                SetIsNewRowProperty(row, true);
                NewItems.Add(row.Item);
                SetWatermarkVisibilityForAllColumns(true);
            }
        }

        private void SetWatermarkVisibilityForAllColumns(bool isWatermarkVisible)
        {
            foreach (var column in Columns)
            {
                if (column is MelmedexTabularInputColumnBase abstractColumn)
                {
                    abstractColumn.IsNewRowWatermarkVisible = isWatermarkVisible;
                }
            }
        }

        /// <summary>
        /// Commits pending edits and empties NewItems before the sort changes. A null column or a
        /// null direction removes CustomSort; otherwise a fresh comparer replaces it. The recorded
        /// index comes from IndexOf, so a null column stores -1 while the given direction is still
        /// stored.
        /// </summary>
        public void SortColumn(MelmedexTabularInputColumnBase column, ListSortDirection? sortDirection)
        {
            if (View == null)
            {
                return;
            }

            CommitPendingUpdates();
            NewItems.Clear();
            if (column == null || sortDirection == null)
            {
                View.CustomSort = null;
            }
            else
            {
                SortComparer = new MelmedexTabularInputColumnSortComparer(ItemsSource, column, sortDirection.Value, NewItems);
                View.CustomSort = SortComparer;
            }

            SortColumnIndex = Columns.IndexOf(column);
            SortDirection = sortDirection;
        }

        /// <summary>
        /// Out-of-range indexes clear the sort, e.g. index 5 with three columns. A column that is
        /// not tabular becomes null through the cast and clears the sort too.
        /// </summary>
        public void SortColumn(int sortColumnIndex, ListSortDirection? sortDirection)
        {
            if (sortColumnIndex < 0 || sortColumnIndex >= Columns.Count)
            {
                SortColumn((MelmedexTabularInputColumnBase)null, sortDirection);
                return;
            }

            SortColumn(Columns[sortColumnIndex] as MelmedexTabularInputColumnBase, sortDirection);
        }
    }
}
