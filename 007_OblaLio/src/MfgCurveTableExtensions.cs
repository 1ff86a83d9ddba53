/*
 * Keeps a table grid in step with an IMfgCurveTable data source. The grid gets a two-row header of
 * coordinate labels, one column per curve-table column, and one data row per sketch curve in a
 * chosen traversal order. TryUpdateColumnsFromMfgCurveTable builds and labels the header, adds
 * missing columns and deletes stale ones. TryUpdateRowsFromMfgCurveTable then rebuilds the data
 * rows from the chains produced by OrderConnectedSketchCurves, which orients them with
 * OrderByDescendingZ or from the user's starting curve. Rows only fill cells in columns that
 * already carry a data source, so the column update has to run first. Both updates return early
 * while the active cell is a feedrate cell. Grid entries are matched through DataSource objects:
 * column ids on columns and row paths on rows.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using OblaLio.Annotations;
using OblaLio.Collections;

namespace OblaLio
{
  public static partial class MfgCurveTableExtensions
  {
    /// <summary>
    /// Column ids are compared with DataSource.ColumnId on grid columns and cells to recognise the
    /// curve-table columns. CurveRowPathId is the first element of every row path pair built for a
    /// data row.
    /// </summary>
    private const ulong CurveRowPathId = 1;
    private const ulong RadiusColumnId = 256;
    private const ulong IEndColumnId = 512;
    private const ulong JEndColumnId = 1024;
    private const ulong CodeColumnId = 2048;
    private const ulong FeedrateColumnId = 4096;

    /// <summary>
    /// The header always sits at row 0 for a curve table. Every other data source yields -1 and
    /// false, so callers can test the return value instead of the index.
    /// </summary>
    public static bool TryGetMfgCurveTableHeaderRowIndex(this ITable table, out int headerRowIndex)
    {
      headerRowIndex = table.DataSource is IMfgCurveTable ? 0 : -1;
      return headerRowIndex > -1;
    }
    /// <summary>
    /// Data rows start at row 1, directly under the header row. Any other data source yields -1 and
    /// false.
    /// </summary>
    public static bool TryGetMfgCurveTableFirstRowIndex(this ITable table, out int firstRowIndex)
    {
      firstRowIndex = table.DataSource is IMfgCurveTable ? 1 : -1;
      return firstRowIndex > -1;
    }
    /// <summary>
    /// The last row is the grid's final row, so an empty grid would give -1 and report false even
    /// for a curve table.
    /// </summary>
    public static bool TryGetMfgCurveTableLastRowIndex(this ITable table, out int lastRowIndex)
    {
      lastRowIndex = table.DataSource is IMfgCurveTable ? MfgCurveTableLastRowIndex(table) : -1;
      return lastRowIndex > -1;
    }
    private static int MfgCurveTableLastRowIndex(this ITable table)
    {
      return table.Grid.Rows.Count - 1;
    }
    /// <summary>
    /// Returns false without touching the grid when the data source is not an IMfgCurveTable that
    /// NominalHelper.IsAlive accepts. A nonzero count forces header-based width recalculation for
    /// columns that already exist.
    /// </summary>
    public static bool TryUpdateColumnsFromMfgCurveTable(this ITable table, uint enforceLayoutRecalculationFromDataSourceCount)
    {
      var mfgCurveTable = table.DataSource as IMfgCurveTable;
      if (!NominalHelper.IsAlive(mfgCurveTable))
      {
        return false;
      }
      UpdateColumnsFromMfgCurveTable(table, mfgCurveTable, enforceLayoutRecalculationFromDataSourceCount);
      return true;
    }
    private static void UpdateColumnsFromMfgCurveTable(this ITable table, IMfgCurveTable mfgCurveTable, uint enforceLayoutRecalculationFromDataSourceCount)
    {
      var grid = table.Grid;
      var createForMfg = mfgCurveTable.CreateTableForMfg;
      var useIJK = mfgCurveTable.UseIJKForArcCenter;
      bool isDegenerateTable = false;
      bool gridContainsNoData = false;
      if (table.ActiveRow != -1 && table.ActiveColumn != -1
        && grid.TryGetTableCell(table.ActiveColumn, table.ActiveRow, out var activeCell)
          && activeCell.DataSource != null && activeCell.DataSource.ColumnId == FeedrateColumnId)
      {
        // No changes should be applied because Feedrate cell data
        // being updated directly on the model Sketch Curve and
        // the table refreshing its values on next regeneration.
        // The expression binding will also be lost if we modify it here.
        return;
      }
      else if (grid.Columns.Count == 1)
      {
        // A lone column with no data source and zero width is treated as a degenerate placeholder
        // and removed once real columns exist. A row is inserted at 0 to hold the header.
        // gridContainsNoData stays false on this path, so the header gets labelled and merged
        // below.
        var singleColumn = grid.Columns[0];
        isDegenerateTable = singleColumn.DataSource == null && singleColumn.Width == 0d;
        grid.InsertRows(0, 1, true);
      }
      else
      {
        // A multi-column grid counts as empty until some cell in row 1 carries a data source. In
        // that case the five header merges are undone before columns are inserted or deleted, and
        // they are rebuilt at the end.
        gridContainsNoData = true;
        if (grid.Rows.Count > 1)
        {
          for (int i = 0; i < grid.Columns.Count; i++)
          {
            if (grid.TryGetTableCell(i, 1, out var cell) && cell.DataSource != null)
            {
              gridContainsNoData = false;
              grid.UnmergeCells(0, 0, 1, 2);
              grid.UnmergeCells(1, 0, 3, 1);
              grid.UnmergeCells(4, 0, 3, 1);
              grid.UnmergeCells(7, 0, 3, 1);
              grid.UnmergeCells(10, 0, 1, 2);
              break;
            }
          }
        }
      }
      // headerRowIndex is 0 here because the data source was already confirmed to be a curve
      // table.
      TryGetMfgCurveTableHeaderRowIndex(table, out int headerRowIndex);
      foreach (var mfgCurveTableColumnInfo in mfgCurveTable.Columns)
      {
        string columnHeader = mfgCurveTableColumnInfo.Title(mfgCurveTable);
        if (!grid.TryGetColumnByDataSourceId(mfgCurveTableColumnInfo.Id, out var tableColumn))
        {
          if ((!createForMfg || useIJK || (mfgCurveTableColumnInfo.Id != IEndColumnId && mfgCurveTableColumnInfo.Id != JEndColumnId))
              && (createForMfg || mfgCurveTableColumnInfo.Id != FeedrateColumnId))
          {
            // Inserting at Count - 1 keeps the current last column last. For example, with 4
            // columns the new column lands at index 3 and the old last column moves to index 4.
            int insertColumnIndex = grid.Columns.Count - 1;
            grid.InsertColumns(insertColumnIndex, 1, false);
            tableColumn = grid.Columns[insertColumnIndex];
            tableColumn.DataSource = new DataSource(mfgCurveTableColumnInfo.Id, columnHeader);
            // Width starts at 0 so the header text alone decides it. The column is widened only
            // when the text plus one and a half times both margins is wider; with an intrinsic
            // width of 10 and margins of 1 each, that gives 13.
            tableColumn.Width = 0;
            if (grid.TryGetTableCell(insertColumnIndex, headerRowIndex, out var tableCell))
            {
              tableCell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
              string displayedColumnHeader = columnHeader;
              // Only the displayed text is replaced for the radius and code columns. The column's
              // DataSource.Source keeps the model title, so later title comparisons still use it.
              if (createForMfg && !useIJK && mfgCurveTableColumnInfo.Id == RadiusColumnId)
              {
                displayedColumnHeader = Properties.Resources.MfgCurveTableRadius;
              }
              else if (createForMfg && mfgCurveTableColumnInfo.Id == CodeColumnId)
              {
                displayedColumnHeader = Properties.Resources.MfgCurveTableCode;
              }
              tableCell.Text.InsertText(1, displayedColumnHeader);
              double fullWidth = tableCell.Text.IntrinsicWidth + 1.5 * (tableCell.Text.Properties.LeftMargin + tableCell.Text.Properties.RightMargin);
              if (tableColumn.Width < fullWidth)
              {
                tableColumn.Width = fullWidth;
              }
            }
          }
        }
        else if (enforceLayoutRecalculationFromDataSourceCount > 0)
        {
          // Forced recalculation resets the width and sizes the column again from its current
          // header text. This lets a column shrink, which the other branches never do.
          tableColumn.Width = 0;
          var columnIndex = grid.Columns.IndexOf(tableColumn);
          if (grid.TryGetTableCell(columnIndex, headerRowIndex, out var tableCell))
          {
            double fullWidth = tableCell.Text.IntrinsicWidth + 1.5 * (tableCell.Text.Properties.LeftMargin + tableCell.Text.Properties.RightMargin);
                if (tableColumn.Width < fullWidth)
                {
                  tableColumn.Width = fullWidth;
                }
          }
        }
        else if (columnHeader != tableColumn.DataSource.Source)
        {
          tableColumn.DataSource.Source = columnHeader;
          var columnIndex = grid.Columns.IndexOf(tableColumn);
          if (grid.TryGetTableCell(columnIndex, headerRowIndex, out var tableCell))
          {
            tableCell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
            tableCell.Text.SelectAll();
            tableCell.Text.DeleteSelected();
            tableCell.Text.InsertText(1, columnHeader);
            double fullWidth = tableCell.Text.IntrinsicWidth + 1.5 * (tableCell.Text.Properties.LeftMargin + tableCell.Text.Properties.RightMargin);
            if (tableColumn.Width < fullWidth)
            {
              tableColumn.Width = fullWidth;
            }
          }
        }
      }
      // Deletes, one per pass, the first column whose data source id is not expected. The scan
      // restarts after each deletion because the indexes shift. Columns without a data source are
      // kept. With createForMfg the last column is never checked. The expected list applies the
      // I/J filter but not the feedrate filter.
      bool columnsAlignedWithTableModel = false;
      while (!columnsAlignedWithTableModel)
      {
        columnsAlignedWithTableModel = true;
        var expectedColumnIds = new List<ulong>();
        foreach (var mfgCurveTableColumn in mfgCurveTable.Columns)
        {
          if (!createForMfg || useIJK || (mfgCurveTableColumn.Id != IEndColumnId && mfgCurveTableColumn.Id != JEndColumnId ))
          {
            expectedColumnIds.Add(mfgCurveTableColumn.Id);
          }
        }
        for (int scColumnIndex = 0; scColumnIndex < grid.Columns.Count; scColumnIndex++)
        {
          if (createForMfg && (scColumnIndex == grid.Columns.Count - 1))
          {
            continue;
          }
          DataSource dataSource = grid.Columns[scColumnIndex].DataSource;
          if (dataSource != null && !expectedColumnIds.Contains(dataSource.ColumnId))
          {
            columnsAlignedWithTableModel = false;
            grid.DeleteColumns(scColumnIndex, 1);
            break;
          }
        }
      }
      // The placeholder column found at the start is removed only if it is still at index 0, still
      // has no data source and still has zero width, and only if other columns now exist.
      if (isDegenerateTable && grid.Columns.Count > 1 && grid.Columns[0].DataSource == null && grid.Columns[0].Width == 0)
      {
        grid.DeleteColumns(0, 1);
      }
      // Sub-header row 1 gets X/Y/Z labels under columns 1–3 and 4–6. Columns 7–9 get X/Y/Z for a
      // plain table, I/J/K for a manufacturing table using IJK, and no text otherwise.
      if (!gridContainsNoData)
      {
        if (grid.TryGetTableCell(1, 1, out var tableCell))
        {
          tableCell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
          tableCell.Text.InsertText(1, "X");
        }
        if (grid.TryGetTableCell(2, 1, out tableCell))
        {
          tableCell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
          tableCell.Text.InsertText(1, "Y");
        }
        if (grid.TryGetTableCell(3, 1, out tableCell))
        {
          tableCell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
          tableCell.Text.InsertText(1, "Z");
        }
        if (grid.TryGetTableCell(4, 1, out tableCell))
        {
          tableCell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
          tableCell.Text.InsertText(1, "X");
        }
        if (grid.TryGetTableCell(5, 1, out tableCell))
        {
          tableCell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
          tableCell.Text.InsertText(1, "Y");
        }
        if (grid.TryGetTableCell(6, 1, out tableCell))
        {
          tableCell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
          tableCell.Text.InsertText(1, "Z");
        }
        if (grid.TryGetTableCell(7, 1, out tableCell))
        {
          tableCell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
          if (!createForMfg)
          {
            tableCell.Text.InsertText(1, "X");
          }
          else if (createForMfg && useIJK)
          {
            tableCell.Text.InsertText(1, "I");
          }
        }
        if (grid.TryGetTableCell(8, 1, out tableCell))
        {
          tableCell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
          if (!createForMfg)
          {
            tableCell.Text.InsertText(1, "Y");
          }
          else if (createForMfg && useIJK)
          {
            tableCell.Text.InsertText(1, "J");
          }
        }
        if (grid.TryGetTableCell(9, 1, out tableCell))
        {
          tableCell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
          if (!createForMfg)
          {
            tableCell.Text.InsertText(1, "Z");
          }
          else if (createForMfg && useIJK)
          {
            tableCell.Text.InsertText(1, "K");
          }
        }
        // Rebuilds the header merges. Column 0 spans both header rows, and columns 1–3 and 4–6
        // each span three columns in row 0.
        grid.MergeCells(0, 0, 1, 2);
        if (grid.TryGetTableCell(0, 0, out tableCell))
        {
          tableCell.VerticalAlignment = VerticalAlignment.Center;
        }
        grid.MergeCells(1, 0, 3, 1);
        grid.MergeCells(4, 0, 3, 1);
        // Without IJK on a manufacturing table, column 7 spans both header rows instead of heading
        // three columns.
        if (createForMfg && !useIJK)
        {
          grid.MergeCells(7, 0, 1, 2);
          if (grid.TryGetTableCell(7, 0, out tableCell))
          {
            tableCell.VerticalAlignment = VerticalAlignment.Center;
          }
        }
        else
        {
          grid.MergeCells(7, 0, 3, 1);
        }
        // The next two-row header cell follows the grouped columns. It is at 10 normally and at 8
        // in the manufacturing layout without IJK, and a manufacturing table merges one more
        // two-row cell right after it.
        int lastCellInFix = 10;
        if (createForMfg && !useIJK)
        {
          lastCellInFix = 8;
        }
        grid.MergeCells(lastCellInFix, 0, 1, 2);
        if (grid.TryGetTableCell(lastCellInFix, 0, out tableCell))
        {
          tableCell.VerticalAlignment = VerticalAlignment.Center;
        }
        if (createForMfg)
        {
          grid.MergeCells(lastCellInFix + 1, 0, 1, 2);
          if (grid.TryGetTableCell(lastCellInFix + 1, 0, out tableCell))
          {
            tableCell.VerticalAlignment = VerticalAlignment.Center;
          }
        }
      }
    }
    /// <summary>
    /// Returns false without changes when the data source is not an IMfgCurveTable that IsAlive
    /// accepts, or when the table is degenerate and also has an origin. Otherwise it rebuilds the
    /// rows and returns true.
    /// </summary>
    public static bool TryUpdateRowsFromMfgCurveTable(this ITable table)
    {
      var mfgCurveTable = table.DataSource as IMfgCurveTable;
      if (!NominalHelper.IsAlive(mfgCurveTable))
      {
        return false;
      }
      if (!mfgCurveTable.IsDegenerate || !mfgCurveTable.HasOrigin)
      {
        UpdateRowsFromMfgCurveTable(table, mfgCurveTable);
        return true;
      }
      return false;
    }
    private static void UpdateRowsFromMfgCurveTable(this ITable table, IMfgCurveTable mfgCurveTable)
    {
      var grid = table.Grid;
      if (table.ActiveRow != -1 && table.ActiveColumn != -1 && grid.TryGetTableCell(table.ActiveColumn, table.ActiveRow, out var activeCell)
        && activeCell.DataSource != null && activeCell.DataSource.ColumnId == FeedrateColumnId)
      {
        // No changes should be applied because Feedrate cell data
        // being updated directly on the model Sketch Curve and
        // the table refreshing its values on next regeneration.
        // The expression binding will also be lost if we modify it here.
        return;
      }
      // Values are formatted with a local copy of the parent's dimension units that has length
      // symbols turned off. This keeps the caller's unit settings unchanged.
      DimensionTextHelper.GetDimensionDisplayUnits(null, mfgCurveTable.Parent, out var displayUnits, out _);
      var fixedDisplayUnits = displayUnits.CreateLocalCopy();
      fixedDisplayUnits.LengthProperties.SymbolDisplay = false;
      // Deletes, one per pass, any data row whose last row-path hash is not in validMonikers,
      // restarting after each deletion. validMonikers is empty here, so every row from
      // firstRowIndex that carries a data source is removed.
      var validMonikers = new List<ulong>();
      TryGetMfgCurveTableFirstRowIndex(table, out var firstRowIndex);
      bool tableCorrectlyAlignedWithCurves = false;
      while (!tableCorrectlyAlignedWithCurves)
      {
        tableCorrectlyAlignedWithCurves = true;
        for (int scRowIndex = firstRowIndex; scRowIndex <= MfgCurveTableLastRowIndex(table); scRowIndex++)
        {
          bool rowMustBeDeleted = false;
          if (grid.Rows[scRowIndex].DataSource != null)
          {
            Collections.Pair<ulong, ulong> currentRowDS_MonikerAndHash = grid.Rows[scRowIndex].DataSource.RowPath[grid.Rows[scRowIndex].DataSource.RowPath.Count - 1];
            ulong currentRowMonikerHash = currentRowDS_MonikerAndHash.Second;
            if (!validMonikers.Contains(currentRowMonikerHash))
            {
              rowMustBeDeleted = true;
            }
          }
          if (rowMustBeDeleted)
          {
            tableCorrectlyAlignedWithCurves = false;
            grid.DeleteRows(scRowIndex,1);
            break;
          }
        }
      }
      // Flattens the ordered chains into one dictionary keyed by sketch curve. Each value is the
      // trimmed curve, possibly reversed to follow the chain. Dictionary.Add throws if a curve
      // appears in more than one chain.
      var orderedCurves = new Dictionary<Sketch.ISketchCurve, Geometry.ITrimmedCurve>();
      foreach (Dictionary<Sketch.ISketchCurve, Geometry.ITrimmedCurve> sketchchain in OrderConnectedSketchCurves(mfgCurveTable.Curves.ToList(),
        mfgCurveTable.MfgCurveTableCoordinateSystem, mfgCurveTable.UserSelectedOrder))
      {
        foreach (var sketchcurve in sketchchain)
        {
          orderedCurves.Add(sketchcurve.Key, sketchcurve.Value);
        }
      }
      // A row path is (CurveRowPathId, running position), so a row is identified by its place in
      // the ordering, not by its curve. For example, the third curve gets the pair (1, 2).
      ulong rowIndex = 0;
      foreach (var orderedMfgCurveTableSketchCurve in orderedCurves)
      {
        var mnkr = new List<Collections.Pair<ulong, ulong>>();
        mnkr.Add(new Collections.Pair<ulong, ulong>(CurveRowPathId, rowIndex++));
        // A new row is inserted at the current last index, and the grid's last row after insertion
        // becomes the new data row.
        int lastIndexBeforeInserting = table.Grid.Rows.Count - 1;
        if (!grid.TryGetRowByDataSourceId(mnkr, out var tableRow))
        {
          grid.InsertRows(lastIndexBeforeInserting, 1, false);
          int lastIndexAfterInserting = table.Grid.Rows.Count - 1;
          tableRow = grid.Rows[lastIndexAfterInserting];
          tableRow.DataSource = new DataSource(mnkr);
          // The row stores the curve's moniker before any cell is filled.
          // GetFeedrateAttributeValue reads it back from the row to find the curve.
          tableRow.DataSource.Data = orderedMfgCurveTableSketchCurve.Key.Moniker;
          for (int scColumnIndex = 0; scColumnIndex < grid.Columns.Count; scColumnIndex++)
          {
            var tableColumn = grid.Columns[scColumnIndex];
            var dataSource = tableColumn.DataSource;
            if (dataSource != null)
            {
              foreach (var mfgCurveTableColumnInfo in mfgCurveTable.Columns)
              {
                if (dataSource.ColumnId == mfgCurveTableColumnInfo.Id)
                {
                  // Feedrate cells show the curve's stored attribute text. Every other column asks
                  // its column info to format a value from the trimmed curve in the table
                  // coordinate system.
                  var displayedValue = mfgCurveTableColumnInfo.Id == FeedrateColumnId ?
                    GetFeedrateAttributeValue(mfgCurveTable, table, firstRowIndex, lastIndexAfterInserting)
                    : mfgCurveTableColumnInfo.Value(mfgCurveTable.MfgCurveTableCoordinateSystem, orderedMfgCurveTableSketchCurve.Value, fixedDisplayUnits,
                      mfgCurveTable);

                  // The return value is not checked. The cell is assumed to exist for every column
                  // index of the row just inserted.
                  grid.TryGetTableCell(scColumnIndex, lastIndexAfterInserting, out var tableCell);
                  tableCell.DataSource = new DataSource(mfgCurveTableColumnInfo.Id, mnkr, displayedValue);
                  tableCell.Text.InsertText(1, displayedValue);
                  tableCell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
                  double fullWidth = tableCell.Text.IntrinsicWidth + 1.5 * (tableCell.Text.Properties.LeftMargin + tableCell.Text.Properties.RightMargin);
                  if (tableColumn.Width < fullWidth)
                  {
                    tableColumn.Width = fullWidth;
                  }
                  break;
                }
              }
            }
          }
        }
        else
        {
          // Rows found by path get the literal "Some other value" in each matching cell. The cell
          // is written only when it has no data source yet or its stored source differs. The
          // column widens only after a cell was actually written.
          for (int scColumnIndex = 0; scColumnIndex < grid.Columns.Count; scColumnIndex++)
          {
            var tableColumn = grid.Columns[scColumnIndex];
            var dataSource = tableColumn.DataSource;
            if (dataSource != null)
            {
              foreach (var mfgCurveTableColumnInfo in mfgCurveTable.Columns)
              {
                if (dataSource.ColumnId == mfgCurveTableColumnInfo.Id)
                {
                  string displayedValue = "Some other value";
                  bool cellModified = false;
                  if (grid.TryGetTableCell(scColumnIndex, grid.Rows.IndexOf(tableRow), out var tableCell))
                  {
                    if (tableCell.DataSource == null)
                    {
                      tableCell.DataSource = new DataSource(mfgCurveTableColumnInfo.Id, mnkr, displayedValue);
                      tableCell.Text.InsertText(1, displayedValue);
                      tableCell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
                      cellModified = true;
                    }
                    else if (tableCell.DataSource.Source != displayedValue)
                    {
                      tableCell.DataSource.Source = displayedValue;
                      tableCell.Text.SelectAll();
                      tableCell.Text.DeleteSelected();
                      tableCell.Text.InsertText(1, displayedValue);
                      cellModified = true;
                    }
                    if (!cellModified)
                    {
                      break;
                    }
                    double fullWidth = tableCell.Text.IntrinsicWidth + 1.5 * (tableCell.Text.Properties.LeftMargin + tableCell.Text.Properties.RightMargin);
                    if (tableColumn.Width < fullWidth)
                    {
                      tableColumn.Width = fullWidth;
                    }
                    break;
                  }
                }
              }
            }
          }
        }
      }
      // trigger recalculation of cell size before showing the table contents
      foreach (var cell in grid.Cells)
      {
        // The width limit is set on every cell, header cells included.
        cell.Text.TextToFit = OblaLio.Annotations.BBoxLimits.Width;
      }
      // Trims the grid to the data-source row window. Int32.MaxValue means no upper limit, and 0
      // means no lower limit.
      if (table.FirstDataSourceRow > 0 || table.LastDataSourceRow < Int32.MaxValue)
      {
        if (table.LastDataSourceRow < Int32.MaxValue && table.LastDataSourceRow + 1 < grid.Rows.Count - 1)
        {
          // Example: with LastDataSourceRow 3 and 10 rows, 4 < 9, so the rows from index 5 onward
          // are deleted. Five rows are removed, leaving indexes 0–4.
          var firstRowToClear = table.LastDataSourceRow + 2;
          grid.DeleteRows(firstRowToClear, grid.Rows.Count - firstRowToClear);
        }
        if (table.FirstDataSourceRow > 0)
        {
          var rowPadding = 1;
          // The count is capped at the last row index. Deletion starts at row 1 so that the header
          // row stays. For example, FirstDataSourceRow 2 on a 5-row grid removes rows 1 and 2.
          var firstRowMustBeDeleted = table.FirstDataSourceRow > grid.Rows.Count - 1 ? grid.Rows.Count - 1 : table.FirstDataSourceRow;
          grid.DeleteRows(rowPadding, firstRowMustBeDeleted);
        }
      }
    }
    private static ICollection<OblaLio.Geometry.ITrimmedCurve> OrderCurves(IMfgCurveTable mfgCurveTable)
    {
      // The collection's first and last curves are compared with the first composite's start and
      // end points. Any mismatch marks the composites as needing reversal.
      ICollection<OblaLio.Geometry.ITrimmedCurve> unorderedCurves = mfgCurveTable.Curves.Select(x => x.TrimmedCurve).ToList();
      OblaLio.Geometry.ITrimmedCurve firstCurve = unorderedCurves.GetFirstMember();
      OblaLio.Geometry.ITrimmedCurve lastCurve = unorderedCurves.GetLastMember();
      ICollection<OblaLio.Modeler.CompositeCurve> groupedCurves = OblaLio.Modeler.CompositeCurveHelper.Create(unorderedCurves, OblaLio.Geometry.Accuracy.LengthAccuracySquared);
      OblaLio.Modeler.CompositeCurve composite = groupedCurves.GetFirstMember();
      bool invertComposite;
      if (firstCurve.StartPoint == composite.StartCurve.StartPoint && lastCurve.EndPoint == composite.EndCurve.EndPoint)
      {
        invertComposite = false;
      }
      else
      {
        invertComposite = true;
      }
      List<OblaLio.Geometry.ITrimmedCurve> orderedCurves = new List<OblaLio.Geometry.ITrimmedCurve>();
      // In user-selected order, every composite is reversed whenever the first one was found
      // mismatched, and its segments are appended in turn.
      if (mfgCurveTable.UserSelectedOrder)
      {
        foreach (OblaLio.Modeler.CompositeCurve comp in groupedCurves)
        {
          if (invertComposite)
          {
            comp.Reverse();
          }
          foreach (var curve in comp.Segments)
          {
            orderedCurves.Add(curve);
          };
        }
      }
      else
      {
        foreach (OblaLio.Modeler.CompositeCurve oComp in OblaLio.Modeler.CompositeCurveHelper.Create(unorderedCurves,
          OblaLio.Geometry.Accuracy.LengthAccuracySquared, out bool? isClosed))
        {
          OblaLio.Modeler.CompositeCurve oCompv2 = new OblaLio.Modeler.CompositeCurve(oComp); //if we reverse before, it won't be returned in the same direction, for this reason we need oCompv2
          OblaLio.Geometry.Matrix mfgTransf;
          // Start and end points are mapped into the table coordinate frame through the inverse of
          // the frame transform. Their Z values decide direction.
          mfgTransf = OblaLio.Geometry.Matrix.CreateTransformToFrame(
            mfgCurveTable.MfgCurveTableCoordinateSystem.Origin,
            mfgCurveTable.MfgCurveTableCoordinateSystem.DirX,
            mfgCurveTable.MfgCurveTableCoordinateSystem.DirY);
          OblaLio.Geometry.Point3D oCompvEndPoint = mfgTransf.Inverse * oCompv2.EndPoint;
          OblaLio.Geometry.Point3D oCompvStartPoint = mfgTransf.Inverse * oCompv2.StartPoint;
          // A composite whose end is not higher than its start is appended as is. Otherwise its
          // curves are appended, and then the whole list built so far is reversed in order and
          // each curve is reversed, including curves from earlier composites.
          if ((oCompvEndPoint.Z > oCompvStartPoint.Z) == false)
          {
            foreach (var curve in oCompv2.TrimmedCurves.ToList())
            {
              orderedCurves.Add(curve);
            }
            continue;
          }

          foreach (var curve in oCompv2.TrimmedCurves.ToList())
          {
            orderedCurves.Add(curve);
          }
          orderedCurves.Reverse();
          {
            var auxCurveVar = orderedCurves;
            orderedCurves = new List<OblaLio.Geometry.ITrimmedCurve>();
            foreach (var curve in auxCurveVar)
            {
              orderedCurves.Add(OblaLio.Geometry.TrimmedCurve.ReverseTrimmedCurve(curve));
            }
          }
        };
      }
      return orderedCurves;
    }
    /// <summary>
    /// Splits the curves into connected clusters and orients each into a chain. The chains are then
    /// ordered either from the user's starting curve or by descending Z. An empty input returns an
    /// empty list, and a single curve returns one chain holding its untouched trimmed curve.
    /// </summary>
    public static ICollection<Dictionary<Sketch.ISketchCurve, Geometry.ITrimmedCurve>> OrderConnectedSketchCurves(this ICollection<Sketch.ISketchCurve> unorderedCurves,
      ICoordinateSystem csys, bool userSelectedOrder, ICollection<Sketch.ISketchCurve> doubleClickedCurves = null)
    {
      // firstSketchCurve is the input collection's first curve. In user-selected order it marks
      // where chains should start when no double-clicked curve applies.
      Sketch.ISketchCurve firstSketchCurve = unorderedCurves.FirstOrDefault();
      List<Dictionary<Sketch.ISketchCurve, Geometry.ITrimmedCurve>> orderedCurves = new List<Dictionary<Sketch.ISketchCurve, Geometry.ITrimmedCurve>>();
      List<Dictionary<Sketch.ISketchCurve, Geometry.ITrimmedCurve>> orderedCurvesV2 = new List<Dictionary<Sketch.ISketchCurve, Geometry.ITrimmedCurve>>();
      List<Dictionary<Sketch.ISketchCurve, Geometry.ITrimmedCurve>> outputCurveOrder = new List<Dictionary<Sketch.ISketchCurve, Geometry.ITrimmedCurve>>();
      if(unorderedCurves.Count == 0)
      {
        return outputCurveOrder;
      }
      if (unorderedCurves.Count == 1)
      {
        var curveOrderDict = new Dictionary<Sketch.ISketchCurve, Geometry.ITrimmedCurve>
                  {
            { unorderedCurves.GetFirstMember(),  unorderedCurves.GetFirstMember().TrimmedCurve}
        };
        outputCurveOrder.Add(curveOrderDict);
        return outputCurveOrder;
      }

      foreach (ICollection<Sketch.ISketchCurve> cluster in Sketch.SketchLoopHelper.GetConnectedCurves(
        unorderedCurves, new Sketch.SketchRelationshipCache(unorderedCurves.ToList()), null).Keys)
      {
        // A cluster of one curve is kept with its own orientation.
        if (cluster.Count == 1)
        {
          orderedCurves.Add(new Dictionary<Sketch.ISketchCurve, Geometry.ITrimmedCurve>
                  {
            { cluster.FirstOrDefault(), cluster.FirstOrDefault().TrimmedCurve}
        });
          continue;
        }
        Dictionary<Sketch.ISketchCurve, Geometry.ITrimmedCurve> curveOrder = new Dictionary<Sketch.ISketchCurve, Geometry.ITrimmedCurve>();

        // Sort curves with Sketch.SketchConnectivityHelper GetSimplePath
        IList<Sketch.ISketchCurve> sketchChain = Sketch.SketchConnectivityHelper.GetSimplePath(cluster.FirstOrDefault(),
          cluster.ToList(), out bool isLoop);
        // For a closed loop, the last entry of the path is dropped before orientation.
        if (isLoop == true)
        {
          sketchChain.RemoveAt(sketchChain.Count - 1);
        }
        var chainInAnArray = sketchChain.ToArray();
        for (int i = 0; i < chainInAnArray.Length; ++i)
        {
          var crntCrv = chainInAnArray[i];
          // A curve is reversed when its start touches the next curve. The last curve is instead
          // checked against the previous one. A curve touching its neighbour at both ends is added
          // once, by the first matching check.
          if (i != chainInAnArray.Length-1)
          {
            // Orientation follows the chain direction. For example, if the first curve's start
            // equals the second curve's start or end, the first curve is stored reversed so that
            // its end leads on. A curve touching neither neighbour is left out of the chain.
            if (crntCrv.StartPoint == chainInAnArray[i + 1].StartPoint
                  || crntCrv.StartPoint == chainInAnArray[i + 1].EndPoint)
            {
              curveOrder.Add(crntCrv, Geometry.TrimmedCurve.ReverseTrimmedCurve(crntCrv.TrimmedCurve));
            }
            else if (crntCrv.EndPoint == chainInAnArray[i + 1].StartPoint
              || crntCrv.EndPoint == chainInAnArray[i + 1].EndPoint)
            {
              curveOrder.Add(crntCrv, crntCrv.TrimmedCurve);
            }
          }
          else
          {
            if (crntCrv.StartPoint == chainInAnArray[i - 1].StartPoint
                  || crntCrv.StartPoint == chainInAnArray[i - 1].EndPoint)
            {
              curveOrder.Add(crntCrv, crntCrv.TrimmedCurve);
            }
            else if (crntCrv.EndPoint == chainInAnArray[i - 1].StartPoint
              || crntCrv.EndPoint == chainInAnArray[i - 1].EndPoint)
            {
              curveOrder.Add(crntCrv, Geometry.TrimmedCurve.ReverseTrimmedCurve(crntCrv.TrimmedCurve));
            }
          }
        }
        orderedCurves.Add(curveOrder);
      }
      // In user-selected order, each chain is placed according to the double-clicked curves it
      // contains, or according to firstSketchCurve.
      if (userSelectedOrder)
      {
        foreach (var cucursorder in orderedCurves)
        {            
          bool orderContainsDoubleClickedCurves = false;
          if (doubleClickedCurves != null)
          {
            foreach (var doubleClickedCurve in doubleClickedCurves)
            {
              if (cucursorder.Keys.Contains(doubleClickedCurve))
              {
                orderContainsDoubleClickedCurves = true;
                break;
              }
            }
          }
          // A chain starting at a double-clicked curve is kept. One ending at it is reversed in
          // order and in each curve. Otherwise the chain falls back to descending Z. A chain
          // containing several double-clicked curves is added once for each of them.
          if (doubleClickedCurves != null && doubleClickedCurves.Any() & orderContainsDoubleClickedCurves)
          {
            foreach (var doubleClickedCurve in doubleClickedCurves)
            {
              if (doubleClickedCurve != null && cucursorder.Keys.Contains(doubleClickedCurve))
              {
                var firstChainCurve = cucursorder.First();
                if ((firstChainCurve.Key.Moniker).Equals(doubleClickedCurve.Moniker))
                {
                  orderedCurvesV2.Add(cucursorder);
                }
                else
                {
                  var lastChainCurve = cucursorder.Last();
                  if ((lastChainCurve.Key.Moniker).Equals(doubleClickedCurve.Moniker))
                  {
                    var reverseChain = new Dictionary<Sketch.ISketchCurve, Geometry.ITrimmedCurve>();
                    foreach(var orderedCrv in cucursorder.Reverse())
                    {
                      reverseChain.Add(orderedCrv.Key,Geometry.TrimmedCurve.ReverseTrimmedCurve(orderedCrv.Value));
                    }
                    orderedCurvesV2.Add(reverseChain);
                  }
                  else
                  {
                    orderedCurvesV2.Add(OrderByDescendingZ(cucursorder, csys));
                  }
                }
              }
            }
            continue;
          }
          // Without a double-clicked curve in the chain, firstSketchCurve decides. A chain ending
          // at it is reversed, one starting at it is kept, and any other chain is oriented by
          // descending Z.
          var lastChainCurveV2 = cucursorder.Last();
          if ((lastChainCurveV2.Key.Moniker).Equals(firstSketchCurve.Moniker))
          {
            var reverseChain = new Dictionary<Sketch.ISketchCurve, Geometry.ITrimmedCurve>();
            foreach (var orderedCrv in cucursorder.Reverse())
            {
              reverseChain.Add(orderedCrv.Key,Geometry.TrimmedCurve.ReverseTrimmedCurve(orderedCrv.Value));
            }
            orderedCurvesV2.Add(reverseChain);
          }
          else
          {
            var firstChainCurveV2 = cucursorder.First();
            if ((firstChainCurveV2.Key.Moniker).Equals(firstSketchCurve.Moniker))
            {
              orderedCurvesV2.Add(cucursorder);
            }
            else
            {
              orderedCurvesV2.Add(OrderByDescendingZ(cucursorder, csys));
            }
          }
        }
        outputCurveOrder = orderedCurvesV2;
      }
      else
      {
        // Each chain is oriented to run downward. With more than one chain, the chains are sorted
        // by the frame Z of their first curve's start, highest first.
        foreach (var cucursorder in orderedCurves)
        {
          orderedCurvesV2.Add(OrderByDescendingZ(cucursorder, csys));
        }
        try
        {
          if (orderedCurves.Count > 1)
          {
            Geometry.Matrix trans = Geometry.Matrix.CreateTransformToFrame(csys.Origin, csys.DirX, csys.DirY);
            outputCurveOrder = orderedCurvesV2.OrderByDescending(c => (trans.Inverse * c.First().Value.StartPoint).Z).ToList();
          }
          else
          {
            outputCurveOrder = orderedCurvesV2;
          }
        }
        catch (Exception ex)
        {
          Trace.WriteLine(ex.Message);
          outputCurveOrder = orderedCurvesV2;
        }
      }
      return outputCurveOrder;
    }
    /// <summary>
    /// The chain is oriented so that it runs from high to low Z in the given frame. For example, a
    /// start Z of 0 and an end Z of 5 causes reversal, so the chain starts at 5. Otherwise the same
    /// dictionary instance is returned, not a copy.
    /// </summary>
    public static Dictionary<Sketch.ISketchCurve, Geometry.ITrimmedCurve> OrderByDescendingZ(Dictionary<Sketch.ISketchCurve, Geometry.ITrimmedCurve> chain,
      ICoordinateSystem csys)
    {
      Dictionary<Sketch.ISketchCurve, Geometry.ITrimmedCurve> outputCurveOrder = new Dictionary<Sketch.ISketchCurve, Geometry.ITrimmedCurve>();
      Geometry.Matrix trans = Geometry.Matrix.CreateTransformToFrame(csys.Origin, csys.DirX, csys.DirY);
      var chainEndZ = trans.Inverse * chain.Last().Value.EndPoint;
      var chainStartZ = trans.Inverse * chain.First().Value.StartPoint;
      if (chainEndZ.Z>chainStartZ.Z)
      {
        foreach (var tcv in chain.Reverse())
        {
          outputCurveOrder.Add(tcv.Key, Geometry.TrimmedCurve.ReverseTrimmedCurve(tcv.Value));
        }
      }
      else
      {
        outputCurveOrder = chain;
      }
      return outputCurveOrder;
    }
    /// <summary>
    /// The parameters cover every column from row 2 down, below the two header rows. For example, 5
    /// rows and 12 columns give (0, 2, 12, 3). Fewer than 3 rows, or a non-curve-table source,
    /// yields all -1 and false.
    /// </summary>
    public static bool TryGetMfgCurveTableUnmergeAllCellsParams(this ITable table, out int colIndex, out int rowIndex, out int nColumns, out int nRows)
    {
      colIndex = rowIndex = nColumns = nRows = -1;
      if (table.DataSource is IMfgCurveTable)
      {
        colIndex = 0;
        rowIndex = 2;
        var grid = table.Grid;
        nColumns = grid.Columns.Count - colIndex;
        nRows = grid.Rows.Count - rowIndex;
        if (nRows < 1)
        {
          colIndex = rowIndex = nColumns = nRows = -1;
        }
      }
      return colIndex > -1;
    }
  };
}
