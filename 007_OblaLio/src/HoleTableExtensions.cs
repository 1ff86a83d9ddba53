/*
 * Keeps a table grid's columns and rows in step with the IHoleTable set as the table's data
 * source. The two public update methods return false when the data source is not a live
 * IHoleTable. Otherwise they branch on DataSourceType: "HoleChart" uses HoleChartColumns and
 * HoleChart groups, and any other value uses Columns and Labels. Column sync adds, retitles or
 * re-measures columns matched by column id and deletes columns whose id is gone. Row sync deletes
 * stale rows, inserts or refreshes rows, puts them in source order and trims them to
 * FirstDataSourceRow and LastDataSourceRow. Cells are filled only under grid columns that already
 * carry a DataSource, so new rows get values only in columns that have been synced.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio {
  public static class HoleTableExtensions {
    /// <summary>
    /// Row 0 is the header row of a hole table; for any other data source the index is -1 and the
    /// method returns false.
    /// </summary>
    public static bool TryGetHoleTableHeaderRowIndex(this ITable table, out int headerRowIndex) {
      headerRowIndex = table.DataSource is IHoleTable ? 0 : -1;
      return headerRowIndex > -1;
    }

    /// <summary>
    /// Data rows of a hole table start at row 1, right under the header.
    /// </summary>
    public static bool TryGetHoleTableFirstRowIndex(this ITable table, out int firstRowIndex) {
      firstRowIndex = table.DataSource is IHoleTable ? 1 : -1;
      return firstRowIndex > -1;
    }

    /// <summary>
    /// The last index comes from the grid's row count, so a hole table grid with no rows gives -1
    /// and false, as a non-hole-table source does.
    /// </summary>
    public static bool TryGetHoleTableLastRowIndex(this ITable table, out int lastRowIndex) {
      lastRowIndex = table.DataSource is IHoleTable ? table.HoleTableLastRowIndex() : -1;
      return lastRowIndex > -1;
    }

    /// <summary>
    /// This does no data source check; callers here use it only after the source is known to be an
    /// IHoleTable, and re-read it inside loops because rows are inserted and deleted.
    /// </summary>
    private static int HoleTableLastRowIndex(this ITable table) {
      return table.Grid.Rows.Count - 1;
    }

    /// <summary>
    /// A nonzero enforceLayoutRecalculationFromDataSourceCount makes existing columns re-measure
    /// their width from the header text instead of checking their title. It returns true even when
    /// nothing in the grid changed.
    /// </summary>
    public static bool TryUpdateColumnsFromHoleTable(this ITable table, uint enforceLayoutRecalculationFromDataSourceCount) {
      IHoleTable ht = table.DataSource as IHoleTable;
      if (!NominalHelper.IsAlive(ht))
        return false;
      if (table.DataSourceType == "HoleChart") {
        table.UpdateColumnsFromHoleChart(ht, enforceLayoutRecalculationFromDataSourceCount);
      }
      else {
        table.UpdateColumnsFromHoleTable(ht, enforceLayoutRecalculationFromDataSourceCount);
      }
      return true;
    }

    /// <summary>
    /// Each hole table column is matched to a grid column by DataSource column id. A missing column
    /// is created with a header label. A found one is either re-measured or retitled. Grid columns
    /// whose id is no longer in the hole table are then deleted.
    /// </summary>
    private static void UpdateColumnsFromHoleTable(this ITable table, IHoleTable holeTable, uint enforceLayoutRecalculationFromDataSourceCount) {
      ITableGrid tableGrid = table.Grid;
      // Create the placeholder
      bool createPlaceholderColumns = false;
      // A grid with exactly one column that has no DataSource and zero width counts as an empty
      // placeholder; it is dropped at the end once real columns exist.
      if (tableGrid.Columns.Count == 1) {
        TableColumn column = tableGrid.Columns[0];
        //check the column is a placeholder
        createPlaceholderColumns = column.DataSource == null && column.Width == 0;
      }
      int headerRowIndex;
      // The return value is ignored because the caller has already checked for an IHoleTable, so
      // the index is always 0 here.
      table.TryGetHoleTableHeaderRowIndex(out headerRowIndex);
      // Add new columns
      foreach (IHoleTableColumn column in holeTable.Columns) {
        // Title is computed from the hole table, and the result is compared with DataSource.Source
        // to find renamed columns.
        string title = column.Title(holeTable);
        TableColumn hoistedColumn;
        if (!tableGrid.TryGetColumnByDataSourceId(column.Id, out hoistedColumn)) {
          // add new column before the last column
          tableGrid.InsertColumns(tableGrid.Columns.Count - 1, 1, false);
          hoistedColumn = tableGrid.Columns[tableGrid.Columns.Count - 1];
          hoistedColumn.DataSource = new DataSource(column.Id, title);
          hoistedColumn.Width = 0;
          // create the column header labels
          TableCell newCell;
          if (tableGrid.TryGetTableCell(tableGrid.Columns.Count - 1, headerRowIndex, out newCell)) {
            newCell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
            newCell.Text.InsertText(1, title);
            // Width is the header text's intrinsic width plus 1.5 times the sum of its left and
            // right margins, e.g. 20 + 1.5 × (1 + 1) = 23; the column only widens to it, never
            // shrinks.
            double width = newCell.Text.IntrinsicWidth + 1.5 * (newCell.Text.Properties.LeftMargin + newCell.Text.Properties.RightMargin);
            if (hoistedColumn.Width < width)
              hoistedColumn.Width = width;
          }
        }
        else if (enforceLayoutRecalculationFromDataSourceCount > 0) {
          // Setting the width to 0 first lets the column shrink to its current header text, which
          // the plain grow-only check elsewhere never allows; the header text itself is not
          // changed.
          hoistedColumn.Width = 0;
          int columnIndex = tableGrid.Columns.IndexOf(hoistedColumn);
          TableCell cell;
          if (tableGrid.TryGetTableCell(columnIndex, headerRowIndex, out cell)) {
            double width = cell.Text.IntrinsicWidth + 1.5 * (cell.Text.Properties.LeftMargin + cell.Text.Properties.RightMargin);
            if (hoistedColumn.Width < width)
              hoistedColumn.Width = width;
          }
        }
        else if (title != hoistedColumn.DataSource.Source) {
          // DataSource.Source must make sense in the dynamic language
          hoistedColumn.DataSource.Source = title;
          // update the table header label
          int hoistedColumnIndex = tableGrid.Columns.IndexOf(hoistedColumn);
          TableCell newCell;
          if (tableGrid.TryGetTableCell(hoistedColumnIndex, headerRowIndex, out newCell)) {
            newCell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
            // The old header text is selected and deleted before inserting, so the new title
            // replaces it instead of being added to it.
            newCell.Text.SelectAll();
            newCell.Text.DeleteSelected();
            newCell.Text.InsertText(1, title);
            double width = newCell.Text.IntrinsicWidth + 1.5 * (newCell.Text.Properties.LeftMargin + newCell.Text.Properties.RightMargin);
            if (hoistedColumn.Width < width)
              hoistedColumn.Width = width;
          }
        }
      }
      // Remove redundant columns
      bool noColumnRemoved = false;
      // One column is deleted per pass and the scan restarts, because a deletion shifts later
      // indices. Columns with no DataSource, such as a placeholder, are never deleted here. The
      // loop ends after a pass that deletes nothing.
      while (!noColumnRemoved) {
        noColumnRemoved = true;
        List<ulong> columnIds = new List<ulong>();
        foreach (IHoleTableColumn column in holeTable.Columns) {
          columnIds.Add(column.Id);
        }
        for (int i = 0; i < tableGrid.Columns.Count; i++) {
          if (tableGrid.Columns[i].DataSource != null && !columnIds.Contains(tableGrid.Columns[i].DataSource.ColumnId)) {
            noColumnRemoved = false;
            tableGrid.DeleteColumns(i, 1);
            break;
          }
        }
      }

      // The placeholder is deleted only if it existed at the start, other columns now exist, and
      // column 0 still has no DataSource and zero width.
      if (createPlaceholderColumns && tableGrid.Columns.Count > 1 && tableGrid.Columns[0].DataSource == null && tableGrid.Columns[0].Width == 0) {
        // remove the placeholder
        tableGrid.DeleteColumns(0, 1);
      }
    }

    /// <summary>
    /// Same steps as the plain column update, but it reads HoleChartColumns and uses each column's
    /// DefaultTitle rather than a title computed from the hole table.
    /// </summary>
    private static void UpdateColumnsFromHoleChart(this ITable table, IHoleTable holeTable, uint enforceLayoutRecalculationFromDataSourceCount) {
      ITableGrid tableGrid = table.Grid;
      // Create the placeholder
      bool createPlaceholderColumns = false;
      if (tableGrid.Columns.Count == 1) {
        TableColumn column = tableGrid.Columns[0];
        //check the column is a placeholder
        createPlaceholderColumns = column.DataSource == null && column.Width == 0;
      }
      int headerRowIndex;
      table.TryGetHoleTableHeaderRowIndex(out headerRowIndex);
      // Add new columns
      foreach (IHoleTableColumn column in holeTable.HoleChartColumns) {
        // DefaultTitle does not depend on the hole table, so a chart header changes only when that
        // default text changes.
        string title = column.DefaultTitle;
        TableColumn hoistedColumn;
        if (!tableGrid.TryGetColumnByDataSourceId(column.Id, out hoistedColumn)) {
          // add new column before the last column
          tableGrid.InsertColumns(tableGrid.Columns.Count - 1, 1, false);
          hoistedColumn = tableGrid.Columns[tableGrid.Columns.Count - 1];
          hoistedColumn.DataSource = new DataSource(column.Id, title);
          hoistedColumn.Width = 0;
          // create the column header labels
          TableCell newCell;
          if (tableGrid.TryGetTableCell(tableGrid.Columns.Count - 1, headerRowIndex, out newCell)) {
            newCell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
            newCell.Text.InsertText(1, title);
            double width = newCell.Text.IntrinsicWidth + 1.5 * (newCell.Text.Properties.LeftMargin + newCell.Text.Properties.RightMargin);
            if (hoistedColumn.Width < width)
              hoistedColumn.Width = width;
          }
        }
        else if (enforceLayoutRecalculationFromDataSourceCount > 0) {
          hoistedColumn.Width = 0;
          int columnIndex = tableGrid.Columns.IndexOf(hoistedColumn);
          TableCell cell;
          if (tableGrid.TryGetTableCell(columnIndex, headerRowIndex, out cell)) {
            double width = cell.Text.IntrinsicWidth + 1.5 * (cell.Text.Properties.LeftMargin + cell.Text.Properties.RightMargin);
            if (hoistedColumn.Width < width)
              hoistedColumn.Width = width;
          }
        }
        else if (title != hoistedColumn.DataSource.Source) {
          // DataSource.Source must make sense in the dynamic language
          hoistedColumn.DataSource.Source = title;
          // update the table header label
          int hoistedColumnIndex = tableGrid.Columns.IndexOf(hoistedColumn);
          TableCell newCell;
          if (tableGrid.TryGetTableCell(hoistedColumnIndex, headerRowIndex, out newCell)) {
            newCell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
            newCell.Text.SelectAll();
            newCell.Text.DeleteSelected();
            newCell.Text.InsertText(1, title);
            double width = newCell.Text.IntrinsicWidth + 1.5 * (newCell.Text.Properties.LeftMargin + newCell.Text.Properties.RightMargin);
            if (hoistedColumn.Width < width)
              hoistedColumn.Width = width;
          }
        }
      }
      // Remove redundant columns
      bool noColumnRemoved = false;
      // Ids are taken from HoleChartColumns, so grid columns that match plain hole table columns
      // but not chart columns are deleted here.
      while (!noColumnRemoved) {
        noColumnRemoved = true;
        List<ulong> columnIds = new List<ulong>();
        foreach (IHoleTableColumn column in holeTable.HoleChartColumns) {
          columnIds.Add(column.Id);
        }
        for (int i = 0; i < tableGrid.Columns.Count; i++) {
          if (tableGrid.Columns[i].DataSource != null && !columnIds.Contains(tableGrid.Columns[i].DataSource.ColumnId)) {
            noColumnRemoved = false;
            tableGrid.DeleteColumns(i, 1);
            break;
          }
        }
      }

      // Same placeholder rule as the plain variant: only when it was there before the sync and is
      // still unmarked.
      if (createPlaceholderColumns && tableGrid.Columns.Count > 1 && tableGrid.Columns[0].DataSource == null && tableGrid.Columns[0].Width == 0) {
        // remove the placeholder
        tableGrid.DeleteColumns(0, 1);
      }
    }

    /// <summary>
    /// Rows are left as they are only when the table is degenerate and has an origin; the method
    /// still returns true then.
    /// </summary>
    public static bool TryUpdateRowsFromHoleTable(this ITable table) {
      IHoleTable ht = table.DataSource as IHoleTable;
      if (!NominalHelper.IsAlive(ht))
        return false;
      if ((!ht.IsDegenerate) || (!ht.HasOrigin)) {
        if (table.DataSourceType == "HoleChart") {
          table.UpdateRowsFromHoleChart(ht);
        }
        else {
          table.UpdateRowsFromHoleTable(ht);
        }
      }
      return true;
    }

    /// <summary>
    /// Each label gets one row, keyed by the path (1, label id). The update deletes rows whose
    /// label is gone, then inserts or refreshes label rows. It then moves them into Labels order,
    /// keeping each label's attached rows under it, and trims the grid to the configured row range.
    /// </summary>
    private static void UpdateRowsFromHoleTable(this ITable table, IHoleTable holeTable) {
      ITableGrid tableGrid = table.Grid;
      // collect the label ids at each level
      List<ulong> pathIds = new List<ulong>();
      foreach (IHoleTableLabel column in holeTable.Labels) {
        pathIds.Add(column.Id);
      }
      int firstRowIndex;
      table.TryGetHoleTableFirstRowIndex(out firstRowIndex);
      // Remove redundant rows
      bool noRowRemoved = false;
      while (!noRowRemoved) {
        noRowRemoved = true;
        // Rows without a DataSource are never deleted here; they stay as rows attached to the
        // label row above them. One row is deleted per pass, then the scan restarts.
        for (int i = firstRowIndex; i <= table.HoleTableLastRowIndex(); i++) {
          bool redundant = false;
          if (tableGrid.Rows[i].DataSource != null) {
            Pair<ulong, ulong> data = tableGrid.Rows[i].DataSource.RowPath[tableGrid.Rows[i].DataSource.RowPath.Count - 1];
            ulong id = data.Second;
            if (!pathIds.Contains(id)) redundant = true;
          }
          if (redundant) {
            noRowRemoved = false;
            tableGrid.DeleteRows(i, 1);
            break;
          }
        }
      }
      // Insert new rows
      foreach (IHoleTableLabel row in holeTable.Labels) {
        List<Pair<ulong, ulong>> rowPath = new List<Pair<ulong, ulong>>();
        // Every label row uses a one-entry path with 1 as first value and the label id as second;
        // this same path is used to look up the row later.
        rowPath.Add(new Pair<ulong, ulong>(1, row.Id));
        int indexBeforeLastRow = table.Grid.Rows.Count - 1;
        TableRow hoistedRow;
        if (!tableGrid.TryGetRowByDataSourceId(rowPath, out hoistedRow)) {
          // A missing row is inserted and the row at the last index after the insert is taken as
          // the new label row.
          tableGrid.InsertRows(indexBeforeLastRow, 1, false);
          int newRowIndex = table.Grid.Rows.Count - 1;
          hoistedRow = tableGrid.Rows[newRowIndex];
          hoistedRow.DataSource = new DataSource(rowPath);
          // For each grid column with a DataSource, the hole table column with the same id gives
          // the value for this label. The cell gets a DataSource holding column id, row path and
          // value, plus centered text, and the column widens to fit.
          for (int jdx = 0; jdx < tableGrid.Columns.Count; jdx++) {
            TableColumn column = tableGrid.Columns[jdx];
            DataSource ds = column.DataSource;
            if (ds != null) {
              foreach (IHoleTableColumn htc in holeTable.Columns) {
                if (ds.ColumnId == htc.Id) {
                  string value = htc.Value(row);
                  TableCell newCell;
                  // The TryGetTableCell result is not checked here; the next line uses the cell
                  // directly.
                  tableGrid.TryGetTableCell(jdx, newRowIndex, out newCell);
                  newCell.DataSource = new DataSource(htc.Id, rowPath, value);
                  newCell.Text.InsertText(1, value);
                  newCell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
                  double width = newCell.Text.IntrinsicWidth + 1.5 * (newCell.Text.Properties.LeftMargin + newCell.Text.Properties.RightMargin);
                  if (column.Width < width) {
                    column.Width = width;
                  }
                  break;
                }
              }
            }
          }
        }
        else {
          // For an existing row, a cell without a DataSource is filled and a cell whose stored
          // Source differs from the new value has its text replaced. A cell that matches is left
          // untouched and not re-measured.
          for (int jdx = 0; jdx < tableGrid.Columns.Count; jdx++) {
            TableColumn column = tableGrid.Columns[jdx];
            DataSource ds = column.DataSource;
            if (ds != null) {
              foreach (IHoleTableColumn htc in holeTable.Columns) {
                if (ds.ColumnId == htc.Id) {
                  string value = htc.Value(row);
                  bool foundDiff = false;
                  TableCell cell;
                  if (tableGrid.TryGetTableCell(jdx, tableGrid.Rows.IndexOf(hoistedRow), out cell)) {
                    if (cell.DataSource == null) {
                      cell.DataSource = new DataSource(htc.Id, rowPath, value);
                      cell.Text.InsertText(1, value);
                      cell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
                      foundDiff = true;
                    }
                    else if (cell.DataSource.Source != value) {
                      cell.DataSource.Source = value;
                      cell.Text.SelectAll();
                      cell.Text.DeleteSelected();
                      cell.Text.InsertText(1, value);
                      foundDiff = true;
                    }
                    // This break leaves only the search over hole table columns, so the outer loop
                    // goes on with the next grid column of the same row.
                    if (!foundDiff) break; // go to next row
                    double width = cell.Text.IntrinsicWidth + 1.5 * (cell.Text.Properties.LeftMargin + cell.Text.Properties.RightMargin);
                    if (column.Width < width) {
                      column.Width = width;
                    }
                    break;
                  }
                }
              }
            }
          }
        }
      }

      // The reorder runs only when the grid has at least one row after the header.
      if (table.HoleTableLastRowIndex() > 0) {
        // determine the first row
        int firstRow = -1;
        // The first row with a DataSource marks where grouping starts, so rows without one above
        // it are not moved.
        for (int i = firstRowIndex; i <= table.HoleTableLastRowIndex(); i++) {
          if (tableGrid.Rows[i].DataSource != null) {
            firstRow = i;
            break;
          }
        }
        if (firstRow > -1) {
          // collect the feature rows to move
          Dictionary<ulong, List<TableRow>> holeRowDictionary = new Dictionary<ulong, List<TableRow>>();
          ulong lastKey = 0;
          List<TableRow> currentChild = null;
          for (int i = firstRow; i <= table.HoleTableLastRowIndex(); i++) {
            if (tableGrid.Rows[i].DataSource != null) {
              // A key of 0 means no group has started yet, so nothing is stored before the first
              // data-source row.
              if (lastKey != 0) {
                holeRowDictionary[lastKey] = currentChild;
              }
              lastKey = tableGrid.Rows[i].DataSource.RowPath[0].Second;
              currentChild = new List<TableRow>();
            }
            else {
              currentChild.Add(tableGrid.Rows[i]);
            }
          }
          holeRowDictionary[lastKey] = currentChild;
          int moveIndex = firstRow;
          // First pass: label rows are moved one by one into consecutive positions from firstRow,
          // in the order of holeTable.Labels.
          foreach (IHoleTableLabel label in holeTable.Labels) {
            List<Pair<ulong, ulong>> rowPath = new List<Pair<ulong, ulong>>();
            rowPath.Add(new Pair<ulong, ulong>(1, label.Id));
            TableRow hoistedRow;
            tableGrid.TryGetRowByDataSourceId(rowPath, out hoistedRow);
            int index = tableGrid.Rows.IndexOf(hoistedRow);
            tableGrid.MoveRow(index, moveIndex++);
          }
          // Second pass: each label's attached rows are moved to sit directly under the label
          // row's new position, keeping their earlier relative order.
          foreach (IHoleTableLabel label in holeTable.Labels) {
            List<Pair<ulong, ulong>> rowPath = new List<Pair<ulong, ulong>>();
            rowPath.Add(new Pair<ulong, ulong>(1, label.Id));
            TableRow hoistedRow;
            tableGrid.TryGetRowByDataSourceId(rowPath, out hoistedRow);
            moveIndex = tableGrid.Rows.IndexOf(hoistedRow) + 1;
            foreach (TableRow tr in holeRowDictionary[label.Id]) {
              int index = tableGrid.Rows.IndexOf(tr);
              tableGrid.MoveRow(index, moveIndex++);
            }
          }
        }
      }
      // Every cell's text is set to fit the width of its box after the content changes.
      foreach (TableCell tbc in tableGrid.Cells) {
        tbc.Text.TextToFit = BBoxLimits.Width;
      }
      // Int32.MaxValue for LastDataSourceRow and 0 for FirstDataSourceRow mean no limit, so
      // trimming runs only when one of them is set.
      if (table.FirstDataSourceRow > 0 || table.LastDataSourceRow < Int32.MaxValue) {
        if (table.LastDataSourceRow < Int32.MaxValue) {
          if (table.LastDataSourceRow + 1 < tableGrid.Rows.Count - 1) {
            // Example: with LastDataSourceRow 2 and 6 rows, 3 < 5 holds, start is 4 and 2 rows (4
            // and 5) are deleted, leaving the header and rows 1 to 3.
            int start = table.LastDataSourceRow + 2; // csharp index vs OblaLio grid index
            tableGrid.DeleteRows(start, tableGrid.Rows.Count - start);
          }
        }
        if (table.FirstDataSourceRow > 0) {
          int start = 1;
          // The count of rows deleted from row 1 is FirstDataSourceRow, capped at the number of
          // rows below the header. For example, FirstDataSourceRow 5 with 4 rows deletes 3.
          int end = table.FirstDataSourceRow > (tableGrid.Rows.Count - 1) ? (tableGrid.Rows.Count - 1) : table.FirstDataSourceRow;
          tableGrid.DeleteRows(start, end);
        }
      }
    }

    /// <summary>
    /// One row per ISimilarlyShapedFeatures group in holeTable.HoleChart. An existing row is
    /// matched to a group by its Source equal to the group Description. If Source is null or empty,
    /// it is matched by the radius kept in Data against the group's first feature radius. Unmatched
    /// data-source rows are deleted, new groups get rows, and rows are then ordered and trimmed as
    /// in the label variant.
    /// </summary>
    private static void UpdateRowsFromHoleChart(this ITable table, IHoleTable holeTable) {
      ITableGrid tableGrid = table.Grid;
      // A ISimilarlyShapedFeatures object is a Level one object. A single level
      IList<ISimilarlyShapedFeatures> pathIds = holeTable.HoleChart;
      Dictionary<ISimilarlyShapedFeatures, TableRow> rowDictionary = new Dictionary<ISimilarlyShapedFeatures, TableRow>();
      int firstRowIndex;
      table.TryGetHoleTableFirstRowIndex(out firstRowIndex);
      foreach (var holeChart in pathIds) {
        for (int rowIndex = firstRowIndex; rowIndex <= table.HoleTableLastRowIndex(); rowIndex++) {
          if (tableGrid.Rows[rowIndex].DataSource != null) {
            string key = tableGrid.Rows[rowIndex].DataSource.Source;
            if (!string.IsNullOrEmpty(key)) {
              // A row already assigned to another group is skipped in the description branch, so
              // two groups with the same description get two different rows.
              if (key == holeChart.Description && !rowDictionary.Values.ToList().Contains(tableGrid.Rows[rowIndex])) {
                rowDictionary[holeChart] = tableGrid.Rows[rowIndex];
                break;
              }
            }
            else {
              double? radiusCheck = tableGrid.Rows[rowIndex].DataSource.Data as double?;
              // Radii are compared with Accuracy.EqualLengths rather than exact equality; this
              // branch has no check for rows already assigned.
              if (radiusCheck.HasValue && Accuracy.EqualLengths(radiusCheck.Value, holeChart.HoleTableFeatures[0].RadiusInPartSpace)) {
                rowDictionary[holeChart] = tableGrid.Rows[rowIndex];
                break;
              };
            };
          }
        }
      }
      // A snapshot of matched rows; any data-source row not in it is deleted by the loop below.
      List<TableRow> loadedRows = new List<TableRow>(rowDictionary.Values);
      // Remove redundant rows
      bool noRowRemoved = false;
      while (!noRowRemoved) {
        noRowRemoved = true;
        for (int rowIndex = firstRowIndex; rowIndex <= table.HoleTableLastRowIndex(); rowIndex++) {
          if (tableGrid.Rows[rowIndex].DataSource != null && !loadedRows.Contains(tableGrid.Rows[rowIndex])) {
            noRowRemoved = false;
            tableGrid.DeleteRows(rowIndex, 1);
            break;
          }
        }
      }
      // Insert new rows
      foreach (ISimilarlyShapedFeatures feature in pathIds) {
        List<Pair<ulong, ulong>> rowPath = new List<Pair<ulong, ulong>>();
        // All chart rows share the path (1, 0), so rows are told apart only by the Source and Data
        // set below, not by path lookup.
        rowPath.Add(new Pair<ulong, ulong>(1, 0));
        if (!rowDictionary.ContainsKey(feature)) {
          // avoid a selection before last row; 
          tableGrid.InsertRows(table.Grid.Rows.Count - 1, 1, false);
          int newRowIndex = table.Grid.Rows.Count - 1;
          TableRow newRow = tableGrid.Rows[newRowIndex];
          rowDictionary[feature] = newRow;
          newRow.DataSource = new DataSource(rowPath);
          // Use the radius of the first feature as a representative.
          newRow.DataSource.Data = feature.HoleTableFeatures[0].RadiusInPartSpace;
          newRow.DataSource.Source = feature.Description;
          for (int columnIndex = 0; columnIndex < tableGrid.Columns.Count; columnIndex++) {
            TableColumn tableColumn = tableGrid.Columns[columnIndex];
            DataSource dataSource = tableColumn.DataSource;
            if (dataSource != null) {
              foreach (IHoleTableColumn holeTableColumn in holeTable.HoleChartColumns) {
                if (dataSource.ColumnId == holeTableColumn.Id) {
                  // Values come from the feature group itself rather than from a label.
                  string value = holeTableColumn.Value(feature);
                  TableCell newCell;
                  tableGrid.TryGetTableCell(columnIndex, newRowIndex, out newCell);
                  newCell.DataSource = new DataSource(holeTableColumn.Id, rowPath, value);
                  newCell.Text.InsertText(1, value);
                  newCell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
                  double width = newCell.Text.IntrinsicWidth + 1.5 * (newCell.Text.Properties.LeftMargin + newCell.Text.Properties.RightMargin);
                  if (tableColumn.Width < width) {
                    tableColumn.Width = width;
                  }
                  break;
                }
              }
            }
          }
        }
        else {
          // The existing row found by matching is refreshed cell by cell with the same
          // fill-or-replace rules as label rows.
          TableRow row = rowDictionary[feature];
          for (int columnIndex = 0; columnIndex < tableGrid.Columns.Count; columnIndex++) {
            TableColumn tableColumn = tableGrid.Columns[columnIndex];
            DataSource dataSource = tableColumn.DataSource;
            if (dataSource != null) {
              foreach (IHoleTableColumn holeTableColumn in holeTable.HoleChartColumns) {
                if (dataSource.ColumnId == holeTableColumn.Id) {
                  string value = holeTableColumn.Value(feature);
                  bool foundDiff = false;
                  TableCell cell;
                  if (tableGrid.TryGetTableCell(columnIndex, tableGrid.Rows.IndexOf(row), out cell)) {
                    if (cell.DataSource == null) {
                      cell.DataSource = new DataSource(holeTableColumn.Id, rowPath, value);
                      cell.Text.InsertText(1, value);
                      cell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
                      foundDiff = true;
                    }
                    else if (cell.DataSource.Source != value) {
                      cell.DataSource.Source = value;
                      cell.Text.SelectAll();
                      cell.Text.DeleteSelected();
                      cell.Text.InsertText(1, value);
                      foundDiff = true;
                    }
                    // As in the label variant, this break moves on to the next grid column, not
                    // the next row.
                    if (!foundDiff) break; // go to next row
                    double width = cell.Text.IntrinsicWidth + 1.5 * (cell.Text.Properties.LeftMargin + cell.Text.Properties.RightMargin);
                    if (tableColumn.Width < width) {
                      tableColumn.Width = width;
                    }
                    break;
                  }
                }
              }
            }
          }
        }
      }
      if (table.HoleTableLastRowIndex() > 0) {
        // determine the first row
        int firstRow = -1;
        for (int i = firstRowIndex; i <= table.HoleTableLastRowIndex(); i++) {
          if (tableGrid.Rows[i].DataSource != null) {
            firstRow = i;
            break;
          }
        }
        if (firstRow > -1) {
          // collect the feature rows to move
          Dictionary<TableRow, List<TableRow>> tableRowDictionary = new Dictionary<TableRow, List<TableRow>>();
          TableRow lastKey = null;
          List<TableRow> loosePointsPerFrame = null;
          for (int i = firstRow; i <= table.HoleTableLastRowIndex(); i++) {
            if (tableGrid.Rows[i].DataSource != null) {
              if (lastKey != null) {
                tableRowDictionary[lastKey] = loosePointsPerFrame;
              }
              lastKey = tableGrid.Rows[i];
              loosePointsPerFrame = new List<TableRow>();
            }
            else {
              loosePointsPerFrame.Add(tableGrid.Rows[i]);
            }
          }
          tableRowDictionary[lastKey] = loosePointsPerFrame;
          int moveIndex = firstRow;
          // Group rows are first packed from firstRow in HoleChart order; their attached rows are
          // then moved under them.
          foreach (ISimilarlyShapedFeatures frame in pathIds) {
            TableRow tr = rowDictionary[frame];
            int index = tableGrid.Rows.IndexOf(tr);
            tableGrid.MoveRow(index, moveIndex++);
          }
          foreach (ISimilarlyShapedFeatures frame in pathIds) {
            var tr = rowDictionary[frame];
            moveIndex = tableGrid.Rows.IndexOf(tr) + 1;
            foreach (TableRow tr2 in tableRowDictionary[tr]) {
              int index = tableGrid.Rows.IndexOf(tr2);
              tableGrid.MoveRow(index, moveIndex++);
            }
          }
        }
      }
      // Cells are fitted to width and the grid is trimmed to the row range by the same rules and
      // index arithmetic as the label variant.
      foreach (TableCell tbc in tableGrid.Cells) {
        tbc.Text.TextToFit = BBoxLimits.Width;
      }
      if (table.FirstDataSourceRow > 0 || table.LastDataSourceRow < Int32.MaxValue) {
        if (table.LastDataSourceRow < Int32.MaxValue) {
          if (table.LastDataSourceRow + 1 < tableGrid.Rows.Count - 1) {
            int start = table.LastDataSourceRow + 2; // csharp index vs OblaLio grid index
            tableGrid.DeleteRows(start, tableGrid.Rows.Count - start);
          }
        }
        if (table.FirstDataSourceRow > 0) {
          int start = 1;
          int end = table.FirstDataSourceRow > (tableGrid.Rows.Count - 1) ? (tableGrid.Rows.Count - 1) : table.FirstDataSourceRow;
          tableGrid.DeleteRows(start, end);
        }
      }
    }
  }
}
