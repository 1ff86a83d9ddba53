/*
 * Extension methods keep a table grid and the bill of materials bound as its data source in step
 * with each other, in both directions. ApplyTemplate rebuilds columns from a template.
 * TryUpdateColumnsFromBom and TryUpdateRowsFromBom push BOM columns and rows into the grid, and
 * the row update recurses into sub-tables. TrySyncBom writes edited header and body cell text back
 * into the BOM. Row indices depend on HeaderPosition: with Down the header is row 0 and the body
 * follows, otherwise the header is the last row. Callers keep the last seen BOM RebuildId and pass
 * it back so that refreshes run only after the BOM changed.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Numeric;
using System.Collections.Generic;

namespace OblaLio
{
  /// <summary>
  /// Each method that reads table.DataSource casts it to IBillOfMaterials and stops early
  /// (returning false where it returns a bool) when the cast result is not alive, so grid edits
  /// happen only against a live BOM.
  /// </summary>
  public static class BOMTableExtensions
  {
    /// <summary>
    /// Replaces the BOM's columns with the template's and then restyles the refreshed grid. All
    /// body rows are deleted first, leaving only row 0. New columns are inserted at the front, the
    /// old ones are removed afterwards, and the grid is then rebuilt from the data source.
    /// </summary>
    public static void ApplyTemplate(this ITable table, BOMTableTemplate bomTableTemplate)
    {
      var bom = table.DataSource as IBillOfMaterials;
      if(bom.IsNotAlive())
      {
        return;
      }

      // Remove all rows
      table.Grid.DeleteRows(1, table.Grid.Rows.Count - 1);

      // Set Header position
      bom.HeaderPosition = bomTableTemplate.HeaderPosition;

      // Add new columns & remove old ones
      List<ulong> bomColumnsToRemove = new List<ulong>(bom.Columns);
      // The snapshot on the previous line is taken before any insertion, so it holds only the
      // pre-existing column ids. New columns go in at 0, 1, 2... in template order and so sit
      // ahead of every old column until the old ones are removed.
      int columnInsertIndex = 0;
      // Widths and alignments are stored per template column and later read by grid column
      // position, so after the refresh the grid must have no more columns than the template, in
      // template order.
      List<double> columnWidths = new List<double>();
      List<TextAlignType?> columnAlignments = new List<TextAlignType?>();
      foreach(var bomColumnTemplate in bomTableTemplate.Columns)
      {
        ulong columnId = bom.InsertColumn(columnInsertIndex++, bomColumnTemplate.Type, bomColumnTemplate.Title);
        // A property proxy is attached only to Property columns whose template names both a
        // category and a property; other columns keep whatever the BOM gives them by default.
        if(bomColumnTemplate.Type == BomColumnType.Property && bomColumnTemplate.BomColumnCategoryProxyName != null && bomColumnTemplate.BomColumnPropertyProxyName != null)
        {
          BomColumnPropertyProxy bomColumnPropertyProxy = new BomColumnPropertyProxy(bomColumnTemplate.BomColumnCategoryProxyName, bomColumnTemplate.BomColumnPropertyProxyName);
          bomColumnPropertyProxy.Category.TrySetColumnPropertyProxy(bom, columnId, bomColumnPropertyProxy);
        }
        columnWidths.Add(bomColumnTemplate.Width);
        columnAlignments.Add(bomColumnTemplate.HorizontalAlignment);
      }

      // Remove old columns
      bomColumnsToRemove.ForEach(bom.RemoveColumn);

      // The grid is rebuilt from the BOM here so that the new columns exist before widths and
      // alignments are applied to them.
      table.UpdateFromDataSource();

      // Set column widths & column alignments
      columnInsertIndex = 0;
      foreach(var tableColumn in table.Grid.Columns)
      {
        tableColumn.Width = columnWidths[columnInsertIndex];

        // A null template alignment leaves the cells' current alignment untouched.
        if(columnAlignments[columnInsertIndex].HasValue)
        {
          // Every row is visited, header included, so the header text takes the column alignment
          // too.
          for(int rowIndex = 0; rowIndex < table.Grid.Rows.Count; ++rowIndex)
          {
            if(table.Grid.TryGetTableCell(columnInsertIndex, rowIndex, out TableCell cell))
            {
              // The using scope ends the disabled-layout state even if a paragraph assignment
              // throws.
              using(cell.Text.DisabledLayoutUpdate())
              {
                foreach(var paragraph in cell.Text.Paragraphs)
                {
                  paragraph.Properties.TextAlign = columnAlignments[columnInsertIndex].Value;
                }
              }
            }
          }
        }

        ++columnInsertIndex;
      }
    }

    /// <summary>
    /// Refreshes the table only when updating is enabled and the caller's remembered rebuildId no
    /// longer matches the BOM's, so an unchanged BOM costs nothing.
    /// </summary>
    public static void SyncWithBom(this ITable table, ulong rebuildId)
    {
      IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
      if(bom.IsNotAlive())
      {
        return;
      }

      // Check if something changed in the datasource.
      if(table.UpdateEnabled && rebuildId != bom.RebuildId)
      {
        table.Update();
      }
    }

    /// <summary>
    /// Copies user edits from the grid back into the BOM: header text renames columns, and body
    /// cell text sets values. Returns false only when there is no live BOM; an empty grid or a grid
    /// with no edits still returns true.
    /// </summary>
    public static bool TrySyncBom(this ITable table)
    {
      IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
      if(bom.IsNotAlive())
      {
        return false;
      }

      ITableGrid tableGrid = table.Grid;
      if(tableGrid.Rows.Count == 0)
      {
        return true;
      }

      // Starts true and flips to false on any write, so the refresh at the end runs once, after
      // every edit has been applied.
      bool updated = true;

      IUnits units = table.GetUnits();

      // These lookups can only fail when the BOM is not alive, which was already ruled out, so
      // their results are not checked.
      table.TryGetBomHeaderRowIndex(out int headerRowIndex);
      table.TryGetBomFirstRowIndex(out int firstRowIndex);
      table.TryGetBomLastRowIndex(out int lastRowIndex);
      foreach(ulong columnId in bom.Columns)
      {
        bom.TryGetColumnTitle(columnId, out string columnTitle);
        // BOM columns with no bound grid column are skipped.
        if(tableGrid.TryGetColumnByDataSourceId(columnId, out TableColumn col))
        {
          int columnIndex = tableGrid.Columns.IndexOf(col);
          if(tableGrid.TryGetTableCell(columnIndex, headerRowIndex, out TableCell cell))
          {
            string headerText = cell.Text.GetString();
            // A header cell whose text differs from the title stored in its data source is taken
            // as a rename. Both the stored title and the BOM column title are updated.
            if(col.DataSource.Source != headerText)
            {
              col.DataSource.Source = headerText;
              bom.SetColumnTitle(columnId, headerText);
              updated = false;
            }
          }
        }
      }
      // Walks the body rows only. With 5 grid rows and the header Down, this covers rows 1..4;
      // otherwise it covers rows 0..3, because row 4 is the header.
      for(int headerIndex = firstRowIndex; headerIndex <= lastRowIndex; ++headerIndex)
      {
        foreach(TableCell cell in tableGrid.Rows[headerIndex].Cells)
        {
          // Cells without a data source are not bound to the BOM and are ignored.
          DataSource dataSourceData = cell.DataSource;
          if(dataSourceData != null)
          {
            string cellText = cell.Text.GetString();
            if(cell.DataSource.Source != cellText)
            {
              ulong columnId = dataSourceData.ColumnId;
              // RowPath runs from the root table down to this row, so its last pair's Second is
              // this row's id in its own table.
              ulong rowId = dataSourceData.RowPath[dataSourceData.RowPath.Count - 1].Second;
              bom.SetValue(columnId, rowId, units, cellText);

              // The value is read back after writing so the cell shows what the BOM actually
              // stored under these units. When that differs from the typed text, the cell text is
              // replaced with the stored value.
              bom.TryGetValue(columnId, rowId, units, out string value);
              cell.DataSource.Source = value;
              if(cellText != value)
              {
                cell.Text.SelectAll();
                cell.Text.DeleteSelected();
                cell.Text.InsertText(1, value);
              }

              updated = false;
            }
          }
        }
      }

      // The grid is rebuilt from the data source and updated once, after all column and cell
      // changes.
      if(!updated)
      {
        table.UpdateFromDataSource();
        table.Update();
      }

      return true;
    }

    /// <summary>
    /// Reports -1 and false when there is no live BOM.
    /// </summary>
    public static bool TryGetBomHeaderRowIndex(this ITable table, out int headerRowIndex)
    {
      headerRowIndex = -1;
      IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
      if(bom.IsNotAlive())
      {
        return false;
      }

      headerRowIndex = table.BomHeaderRowIndex(bom);
      return true;
    }
    /// <summary>
    /// With Down the header is row 0; otherwise it is the last row, e.g. row 4 in a 5-row grid.
    /// </summary>
    static int BomHeaderRowIndex(this ITable table, IBillOfMaterials bom)
    {
      return bom.HeaderPosition == HeaderPosition.Down ? 0 : table.Grid.Rows.Count - 1;
    }

    /// <summary>
    /// Reports -1 and false when there is no live BOM. Otherwise the first body row is 1 below a
    /// Down header, or 0 when the header sits at the bottom.
    /// </summary>
    public static bool TryGetBomFirstRowIndex(this ITable table, out int firstRowIndex)
    {
      firstRowIndex = -1;
      IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
      if(bom.IsNotAlive())
      {
        return false;
      }

      firstRowIndex = bom.HeaderPosition == HeaderPosition.Down ? 1 : 0;
      return true;
    }

    public static bool TryGetBomLastRowIndex(this ITable table, out int lastRowIndex)
    {
      lastRowIndex = -1;
      IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
      if(bom.IsNotAlive())
      {
        return false;
      }

      lastRowIndex = table.BomLastRowIndex(bom);
      return true;
    }
    /// <summary>
    /// Down leaves the last grid row as the last body row. Otherwise the header takes the last row,
    /// so a 5-row grid has body rows up to 3.
    /// </summary>
    static int BomLastRowIndex(this ITable table, IBillOfMaterials bom)
    {
      return bom.HeaderPosition == HeaderPosition.Down ? table.Grid.Rows.Count - 1 : table.Grid.Rows.Count - 2;
    }

    /// <summary>
    /// Brings grid columns in line with the BOM in three passes: add new columns or refresh
    /// existing headers, delete columns the BOM no longer has, then reorder columns to the BOM's
    /// order. A nonzero enforce count recomputes each existing column's width from its header
    /// alone.
    /// </summary>
    public static bool TryUpdateColumnsFromBom(this ITable table, uint enforceLayoutRecalculationFromDataSourceCount)
    {
      IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
      if(bom.IsNotAlive())
      {
        return false;
      }

      ITableGrid tableGrid = table.Grid;
      // The BOM is rebuilt if needed before its column list is read, so the passes below see its
      // current columns.
      bom.CheckAndRebuild();

      // add new columns
      table.TryGetBomHeaderRowIndex(out int headerRowIndex);
      foreach(ulong columnId in bom.Columns)
      {
        string columnTitle = "";
        bom.TryGetColumnTitle(columnId, out columnTitle);
        if(!tableGrid.TryGetColumnByDataSourceId(columnId, out TableColumn col))
        {
          // The new column is taken to be the last one, then bound to the BOM column id and title.
          // Its width starts at 0 so that only the header text decides it below.
          tableGrid.InsertColumns(tableGrid.Columns.Count - 1, 1, false);
          col = tableGrid.Columns[tableGrid.Columns.Count - 1];
          col.DataSource = new DataSource(columnId, columnTitle);
          col.Width = 0;

          if(tableGrid.TryGetTableCell(tableGrid.Columns.Count - 1, headerRowIndex, out TableCell newCell))
          {
            if(bom.TryGetColumnType(columnId, out ExtensibleEnum<BomColumnType> columnType))
            {
              // Level-number and item-count headers are centred.
              if(columnType == BomColumnType.LevelNumber || columnType == BomColumnType.ItemCount)
              {
                newCell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
              }
            }
            newCell.Text.InsertText(1, columnTitle);
            // The width is the text's intrinsic width plus 1.5 times the summed side margins, e.g.
            // intrinsic 20 with margins 2 and 2 gives 20 + 1.5 × 4 = 26.
            double width = newCell.Text.IntrinsicWidth + 1.5 * (newCell.Text.Properties.LeftMargin + newCell.Text.Properties.RightMargin);

            if(col.Width < width)
            {
              col.Width = width;
            }
          }
        }
        else
        {
          // Under enforced recalculation the width is reset to 0 and regrown from the header text,
          // so the column can shrink. Body rows widen it again in TryUpdateRowsFromBom.
          if(enforceLayoutRecalculationFromDataSourceCount > 0)
          {
            col.Width = 0;
            int columnIndex = tableGrid.Columns.IndexOf(col);
            if(tableGrid.TryGetTableCell(columnIndex, headerRowIndex, out TableCell cell))
            {
              double width = cell.Text.IntrinsicWidth + 1.5 * (cell.Text.Properties.LeftMargin + cell.Text.Properties.RightMargin);
              if(col.Width < width)
              {
                col.Width = width;
              }
            }
          }
          else
          {
            // Without enforcement, only a changed title rewrites the header cell, and the width
            // can only grow.
            if(columnTitle != col.DataSource.Source)
            {
              // Detects changed column titles, just to be safe.
              col.DataSource.Source = columnTitle;
              int columnIndex = tableGrid.Columns.IndexOf(col);
              if(tableGrid.TryGetTableCell(columnIndex, headerRowIndex, out TableCell cell))
              {
                cell.Text.SelectAll();
                cell.Text.DeleteSelected();
                cell.Text.InsertText(1, columnTitle);
                double width = cell.Text.IntrinsicWidth + 1.5 * (cell.Text.Properties.LeftMargin + cell.Text.Properties.RightMargin);

                if(col.Width < width)
                {
                  col.Width = width;
                }
              }
            }
          }
        }
      }

      // remove old columns
      bool allColumnRemoved = false;
      // Deleting shifts later indices, so each deletion breaks out and the scan restarts from
      // column 0 until a full pass deletes nothing. Columns with no data source or an id the BOM
      // lacks are removed.
      while(!allColumnRemoved)
      {
        allColumnRemoved = true;
        for(int colIndex = 0; colIndex < tableGrid.Columns.Count; ++colIndex)
        {
          if(tableGrid.Columns[colIndex].DataSource == null || !bom.Columns.Contains(tableGrid.Columns[colIndex].DataSource.ColumnId))
          {
            allColumnRemoved = false;
            tableGrid.DeleteColumns(colIndex, 1);
            break;
          }
        }
      }

      // Verify the column orders and move them up if the order has changed
      bool allColumnReOrdered = false;
      // Finds the first position where the grid's column id differs from the BOM's, moves the
      // matching later column into it and rescans. For example, BOM [A,B,C] and grid [B,A,C] moves
      // A from 1 to 0, and the next pass finds no mismatch. After the add and delete passes, every
      // grid column has a data source and the grid has at least as many columns as the BOM, which
      // the indexing here needs.
      while(!allColumnReOrdered)
      {
        allColumnReOrdered = true;
        for(int colId = 0; colId < bom.Columns.Count; ++colId)
        {
          if(bom.Columns[colId] != tableGrid.Columns[colId].DataSource.ColumnId)
          {
            for(int colIndex = colId + 1; colIndex < tableGrid.Columns.Count; ++colIndex)
            {
              if(bom.Columns[colId] == tableGrid.Columns[colIndex].DataSource.ColumnId)
              {
                tableGrid.MoveColumn(colIndex, colId);
                allColumnReOrdered = false;
                break;
              }
            }
            break;
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Starts the recursive update at the root table id 1 and level 0, with empty row lists and
    /// alignments to be measured from the grid.
    /// </summary>
    public static bool TryUpdateRowsFromBom(this ITable table, uint enforceLayoutRecalculationFromDataSourceCount, ref ulong rebuildId)
    {
      return table.TryUpdateRowsFromBom(enforceLayoutRecalculationFromDataSourceCount, new List<TableRow>(), new List<Pair<ulong, ulong>>(), 1, 0, null, ref rebuildId);
    }

    /// <summary>
    /// Recursive row update. Each call adds or refreshes the rows of table tableId and recurses
    /// into their sub-tables. rowsInOrder collects rows depth-first, header first, with each parent
    /// ahead of its children, and rowPath holds the (table id, row id) chain of the current row.
    /// Only level 0 rebuilds the BOM, removes stale rows, fixes row order, trims to the data-source
    /// range, relayouts cells and updates rebuildId.
    /// </summary>
    public static bool TryUpdateRowsFromBom(this ITable table, uint enforceLayoutRecalculationFromDataSourceCount, List<TableRow> rowsInOrder, List<Pair<ulong, ulong>> rowPath, ulong tableId, int level, TextAlignType?[] columnsAlignments, ref ulong rebuildId)
    {
      IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
      if(bom.IsNotAlive())
      {
        return false;
      }
      if(level == 0)
      {
        bom.CheckAndRebuild();
      }

      ITableGrid tableGrid = table.Grid;

      IUnits units = table.GetUnits();

      table.TryGetBomHeaderRowIndex(out int headerRowIndex);
      table.TryGetBomFirstRowIndex(out int firstBodyRowIndex);
      table.TryGetBomLastRowIndex(out int lastBodyRowIndex);

      // rowsInOrder is empty only on the outermost call, where the header row is seeded so that it
      // comes first in the ordering list.
      if(rowsInOrder.Count == 0)
      {
        if(tableGrid.Rows[headerRowIndex].DataSource != null)
        {
          //it means that the table was recreated with the header at the right place
          tableGrid.Rows.Reverse();
        }
        rowsInOrder.Add(tableGrid.Rows[headerRowIndex]);
      }

      // Alignments are measured once at the top call and passed down the recursion.
      if(columnsAlignments == null)
      {
        columnsAlignments = new TextAlignType?[tableGrid.Columns.Count];
        for(int columnIndex = 0; columnIndex < tableGrid.Columns.Count; ++columnIndex)
        {
          bool mixedAlignment = false;
          // A column gets an alignment only when every paragraph of every body cell shares it. A
          // missing cell or a mixed paragraph leaves null, and a column with no body rows also
          // stays null.
          for(int rowIndex = firstBodyRowIndex; rowIndex <= lastBodyRowIndex && !mixedAlignment; ++rowIndex)
          {
            if(!tableGrid.TryGetTableCell(columnIndex, rowIndex, out TableCell cell))
            {
              //the cell doesn't exist, we consider that there is no constant alignment for this column
              columnsAlignments[columnIndex] = null;
              break;
            }
            foreach(ITextParagraph paragraph in cell.Text.Paragraphs)
            {
              if(!columnsAlignments[columnIndex].HasValue)
              {
                columnsAlignments[columnIndex] = paragraph.Properties.TextAlign;
              }
              else if(columnsAlignments[columnIndex].Value != paragraph.Properties.TextAlign)
              {
                //the paragraphs in the cell have different alignments, we consider that there is no constant alignment for this column
                columnsAlignments[columnIndex] = null;
                mixedAlignment = true;
                break;
              }
            }
          }
        }
      }

      if(level == 0)
      {
        // Remove rows that are no longer in the BOMtable
        // This is done ahead of readding the lines, as due to the
        // removal by index reordering could otherwise lead to undeletable rows
        bool allRowRemoved = false;
        while(!allRowRemoved)
        {
          allRowRemoved = true;
          // The last body index is recomputed on each pass because deleting rows shrinks the grid.
          // Each deletion restarts the scan, as in the column removal.
          for(int index = firstBodyRowIndex; index <= table.BomLastRowIndex(bom); ++index)
          {
            bool removeRow = false;
            if(tableGrid.Rows[index].DataSource == null)
            {
              removeRow = true;
            }
            else
            {
              // A row is stale when the table named in its last path pair no longer lists its row
              // id.
              Pair<ulong, ulong> rowPathEntry = tableGrid.Rows[index].DataSource.RowPath[tableGrid.Rows[index].DataSource.RowPath.Count - 1];
              ulong tableRowId = rowPathEntry.First;
              ulong rowId = rowPathEntry.Second;
              if(!bom.Rows(tableRowId).Contains(rowId))
              {
                removeRow = true;
              }
            }

            if(removeRow)
            {
              allRowRemoved = false;
              tableGrid.DeleteRows(index, 1);
              break;
            }
          }
        }
      }

      foreach(ulong rowId in bom.Rows(tableId))
      {
        rowPath.Add(new Pair<ulong, ulong>(tableId, rowId));

        // New rows are inserted at the body end away from the header. The grid position is re-read
        // after insertion, and the ordering pass below puts every row in its final place.
        int insertIndex = bom.HeaderPosition == HeaderPosition.Down ? table.Grid.Rows.Count - 1 : 0;
        bool insertBelow = bom.HeaderPosition == HeaderPosition.Down ? false : true;

        // Rows are matched by their full path, so the same BOM row under different parents maps to
        // different grid rows.
        if(!tableGrid.TryGetRowByDataSourceId(rowPath, out TableRow row))
        {
          tableGrid.InsertRows(insertIndex, 1, insertBelow);
          int rowIndex = bom.HeaderPosition == HeaderPosition.Down ? table.Grid.Rows.Count - 1 : 0;
          row = tableGrid.Rows[rowIndex];
          row.DataSource = new DataSource(rowPath);

          //add all cells
          int tableGridIndex = 0;
          // Cells are filled in BOM column order by position, which relies on
          // TryUpdateColumnsFromBom having aligned the grid columns with the BOM.
          foreach(ulong columnId in bom.Columns)
          {
            bom.TryGetColumnType(columnId, out ExtensibleEnum<BomColumnType> columnType);
            string source = "";
            // In sub-tables the level number joins the value of each row along the path with dots,
            // e.g. parent value 2 and own value 3 give "2.3". Root-table rows use their own value.
            if(columnType == BomColumnType.LevelNumber && tableId != 1)
            {
              foreach(Pair<ulong, ulong> rowPathPair in rowPath)
              {
                bom.TryGetValue(columnId, rowPathPair.Second, units, out string value);
                if(source != "")
                {
                  source += ".";
                }
                source += value;
              }
            }
            else
            {
              // Read the cell value
              bom.TryGetValue(columnId, rowId, units, out source);
            }
            tableGrid.TryGetTableCell(tableGridIndex, rowIndex, out TableCell cell);
            cell.DataSource = new DataSource(columnId, rowPath, source);
            cell.Text.InsertText(1, source);
            if(columnType == BomColumnType.LevelColumn)
            {
              tableGrid.TryGetTableCell(tableGridIndex, table.BomHeaderRowIndex(bom), out TableCell headerCell);
              // The level column is indented from the header's left margin, e.g. level 2 with
              // header margin 1 gives (3 × 2 + 1) × 1 = 7.
              cell.Text.Properties.LeftMargin = ((3 * level) + 1) * headerCell.Text.Properties.LeftMargin;
            }
            else if(columnType == BomColumnType.LevelNumber || columnType == BomColumnType.ItemCount)
            {
              cell.Text.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
            }

            //we may want to change the alignment of the current cell
            int columnIndex = bom.ColumnIndex(columnId);
            // A column-wide alignment found in the existing rows overrides the default centring so
            // new rows match their neighbours.
            if(columnsAlignments[columnIndex].HasValue)
            {
              cell.Text.Paragraphs[0].Properties.TextAlign = columnsAlignments[columnIndex].Value;
            }

            double width = cell.Text.IntrinsicWidth + 1.5 * (cell.Text.Properties.LeftMargin + cell.Text.Properties.RightMargin);
            TableColumn col = tableGrid.Columns[tableGridIndex];
            if(col.Width < width)
            {
              col.Width = width;
            }
            ++tableGridIndex;
          }
        }
        else
        {
          // The row already exists: each column's value is recomputed the same way, then either
          // filled into a cell that has no binding yet or compared with the bound cell.
          for(int colIndex = 0; colIndex < bom.Columns.Count; ++colIndex)
          {
            bom.TryGetColumnType(bom.Columns[colIndex], out ExtensibleEnum<BomColumnType> columnType);
            string source = "";
            if(columnType == BomColumnType.LevelNumber && tableId != 1)
            {
              foreach(Pair<ulong, ulong> rowPathPair in rowPath)
              {
                bom.TryGetValue(bom.Columns[colIndex], rowPathPair.Second, units, out string value);
                if(source != "")
                {
                  source += ".";
                }
                source += value;
              }
            }
            else
            {
              // Read the cell value
              bom.TryGetValue(bom.Columns[colIndex], rowId, units, out source);
            }

            // Update if the column does not exist
            if(!tableGrid.TryGetCellByDataSourceId(bom.Columns[colIndex], rowPath, out TableCell cell))
            {
              // The unbound cell is taken by column position, bound, and its margin copied from
              // row 0. For the level column the margin is (level + 1) × row 0's margin, e.g. 3 at
              // level 2 with margin 1.
              cell = row.Cells[colIndex];
              cell.DataSource = new DataSource(bom.Columns[colIndex], rowPath, source);
              cell.Text.InsertText(1, source);

              // Update LeftMargin in other rows
              tableGrid.TryGetTableCell(colIndex, 0, out TableCell tableCell);
              cell.Text.Properties.LeftMargin = tableCell.Text.Properties.LeftMargin;
              if(columnType == BomColumnType.LevelColumn)
              {
                cell.Text.Properties.LeftMargin = ((level + 1) * tableCell.Text.Properties.LeftMargin);
              }

              double width = cell.Text.IntrinsicWidth + 1.5 * (cell.Text.Properties.LeftMargin + cell.Text.Properties.RightMargin);
              TableColumn col = tableGrid.Columns[colIndex];
              if(col.Width < width)
              {
                col.Width = width;
              }
            }
            else
            {
              // Under enforced recalculation the cell text is left as is and only widens the
              // column.
              if(enforceLayoutRecalculationFromDataSourceCount > 0)
              {
                double width = cell.Text.IntrinsicWidth + 1.5 * (cell.Text.Properties.LeftMargin + cell.Text.Properties.RightMargin);
                TableColumn col = tableGrid.Columns[colIndex];
                if(col.Width < width)
                {
                  col.Width = width;
                }
              }
              else
              {
                // Otherwise the text is rewritten only when the BOM value changed, and the column
                // can only widen.
                if(cell.DataSource.Source != source)
                {
                  cell.DataSource.Source = source;
                  cell.Text.SelectAll();
                  cell.Text.DeleteSelected();
                  cell.Text.InsertText(1, source);

                  double width = cell.Text.IntrinsicWidth + 1.5 * (cell.Text.Properties.LeftMargin + cell.Text.Properties.RightMargin);
                  TableColumn col = tableGrid.Columns[colIndex];
                  if(col.Width < width)
                  {
                    col.Width = width;
                  }
                }
              }
            }
          }
        }

        // The row is recorded before recursing so that it precedes its sub-table rows in the final
        // order.
        rowsInOrder.Add(row);
        // A sub-table id of 0 means the row has no children.
        ulong subTableId = bom.GetRowsSubTable(rowId);
        if(subTableId != 0)
        {
          table.TryUpdateRowsFromBom(enforceLayoutRecalculationFromDataSourceCount, rowsInOrder, rowPath, subTableId, level + 1, columnsAlignments, ref rebuildId);
        }
        // Pops this row's path entry so that the next sibling starts from the parent's path.
        rowPath.RemoveAt(rowPath.Count - 1);
      }

      // Fix row ordering
      if(level == 0)
      {
        // Moves each collected row to its index in order, and marks grid positions beyond the
        // collected rows for deletion. For example, with the header Down, rowsInOrder [H, r1, r2]
        // and a 4-row grid: r1 goes to 1, r2 goes to 2, and row 3 is deleted. With the header at
        // the bottom, the list is reversed and walked from the last body index down.
        int initialRow = firstBodyRowIndex;
        int finalRow = table.BomLastRowIndex(bom);
        int direction = 1;
        if(bom.HeaderPosition != HeaderPosition.Down)
        {
          rowsInOrder.Reverse();
          initialRow = table.BomLastRowIndex(bom);
          finalRow = firstBodyRowIndex;
          direction = -1;
        }

        int firstLineToDelete = -1;
        int lastLineToDelete = -1;
        for(int assertedIndex = initialRow; assertedIndex != finalRow + direction; assertedIndex += direction)
        {
          if(assertedIndex < rowsInOrder.Count)
          {
            int indexExisting = tableGrid.Rows.IndexOf(rowsInOrder[assertedIndex]);

            tableGrid.MoveRow(indexExisting, assertedIndex);
          }
          else
          {
            if(firstLineToDelete < 0)
            {
              firstLineToDelete = lastLineToDelete = assertedIndex;
            }
            else
            {
              lastLineToDelete = assertedIndex;
            }
          }
        }
        if(firstLineToDelete > -1)
        {
          if(bom.HeaderPosition != HeaderPosition.Down)
          {
            // Bottom-header scanning collects the delete range in descending order, so the bounds
            // are swapped and shifted by the number of collected rows before one contiguous
            // delete.
            Variables.Swap(ref firstLineToDelete, ref lastLineToDelete);
            firstLineToDelete -= rowsInOrder.Count;
            lastLineToDelete -= rowsInOrder.Count - 1;
          }
          tableGrid.DeleteRows(firstLineToDelete, (lastLineToDelete - firstLineToDelete + 1));
        }

        // Apply the Datasource range for rows
        if(table.FirstDataSourceRow > 0 || table.LastDataSourceRow < int.MaxValue)
        {
          if(bom.HeaderPosition == HeaderPosition.Down)
          {
            // Delete extra lines
            if(table.LastDataSourceRow < int.MaxValue && table.LastDataSourceRow + 1 < tableGrid.Rows.Count - 1)
            {
              int deleteRowIndex = table.LastDataSourceRow + 1 + 1;
              tableGrid.DeleteRows(deleteRowIndex, tableGrid.Rows.Count - deleteRowIndex);
            }
            if(table.FirstDataSourceRow > 0)
            {
              // starts at 1 because header is always at 0
              int deleteRowIndex = 1;
              // The count is clamped to the body row count when FirstDataSourceRow is past the
              // end.
              int deleteRowCount = table.FirstDataSourceRow > tableGrid.Rows.Count - 1 ? tableGrid.Rows.Count - 1 : table.FirstDataSourceRow;
              tableGrid.DeleteRows(deleteRowIndex, deleteRowCount);
            }
          }
          else
          {
            // Backup to make calc faster
            int rowCount = tableGrid.Rows.Count;

            // Delete extra lines
            if(table.FirstDataSourceRow > 0)
            {
              int deleteRowIndex = table.FirstDataSourceRow > tableGrid.Rows.Count - 1 ? 0 : tableGrid.Rows.Count - table.FirstDataSourceRow - 1;
              int deleteRowCount = tableGrid.Rows.Count - deleteRowIndex - 1;
              tableGrid.DeleteRows(deleteRowIndex, deleteRowCount);
            }
            if(table.LastDataSourceRow < int.MaxValue && table.LastDataSourceRow + 1 < rowCount - 1)
            {
              // -1 because header is always at the end
              int deleteRowIndex = 0;
              int deleteRowCount = rowCount - table.LastDataSourceRow - 2;
              tableGrid.DeleteRows(deleteRowIndex, deleteRowCount);
            }
          }
        }

        // The caller's stored rebuildId is updated so that later SyncWithBom and TryUpdateBomTable
        // calls see the grid as current.
        rebuildId = bom.RebuildId;
        foreach(TableCell cell in tableGrid.Cells)
        {
          // Cells without a fit limit are set to fit their width; the others get an explicit
          // layout update.
          if(cell.Text.TextToFit == BBoxLimits.None)
          {
            cell.Text.TextToFit = BBoxLimits.Width;
          }
          else
          {
            cell.Text.UpdateLayout();
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Rebuilds the table from the BOM when rebuildId is stale. Otherwise it rebuilds only when the
    /// effective units' update-state object is no longer the same instance as the stored one, and
    /// then stores the new object. A null units evaluation triggers nothing.
    /// </summary>
    public static bool TryUpdateBomTable(this ITable table, ulong rebuildId, ref IUpdateState lastUnitsUpdateState)
    {
      IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
      if(bom.IsNotAlive())
      {
        return false;
      }

      if(rebuildId != bom.RebuildId)
      {
        table.UpdateFromDataSource();
      }
      else
      {
        IObjectUnits unitsEval = table.GetEffectiveUnitsEval();
        if(unitsEval != null)
        {
          if(lastUnitsUpdateState == null || !ReferenceEquals(lastUnitsUpdateState, unitsEval.UpdateState))
          {
            table.UpdateFromDataSource();
            lastUnitsUpdateState = unitsEval.UpdateState;
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Indicates if the provided dataSource refers to an unknown property
    /// </summary>
    public static bool BomHasUnknownProperty(this DataSource dataSource, IEvaluation tableDataSource)
    {
      // The BOM comes from the passed evaluation rather than a table, and the method returns false
      // when that is not a live BOM.
      IBillOfMaterials bom = tableDataSource as IBillOfMaterials;
      if(bom.IsNotAlive())
      {
        return false;
      }

      return bom.ColumnHasUnknownProperty(dataSource.ColumnId);
    }
  }
}
