#pragma warning disable 1591

using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Annotations
{
  [Serializable]
  public class TableDef : AnnotationDef, ITableDef, IHasLayerDef, IEvaluationProvider<ITable>, IEvaluationProvider, IHasTextsDef, IHasTexts, IInterDocRelationshipDefiningDef, System.Runtime.Serialization.ISerializable
  {
    private TableGrid grid;
    private IMoniker<IEvaluation> dataSourceMoniker;
    private int firstDataSourceRow;
    private string dataSourceType;
    private int lastDataSourceRow = int.MaxValue;

    /// <summary>
    /// The new grid has nColumns x nRows cells with uniform column width and row height. The data
    /// row range defaults to all rows.
    /// </summary>
    public TableDef(IDefinition parent, IEvaluatedAnnotationFrame frame, int nColumns, int nRows, double columnsWidth, double rowsHeight)
      : base(parent, frame)
    {
      grid = new TableGrid(this, nColumns, nRows, columnsWidth, rowsHeight);
    }

    /// <summary>
    /// The grid is copied deeply and re-parented to this definition. The data source moniker is
    /// shared, not copied.
    /// </summary>
    protected TableDef(TableDef other)
      : base(other)
    {
      grid = new TableGrid(other.grid, this);
      dataSourceMoniker = other.dataSourceMoniker;
      firstDataSourceRow = other.firstDataSourceRow;
      lastDataSourceRow = other.lastDataSourceRow;
      dataSourceType = other.dataSourceType;
    }

    public TableDef(IDefinition parent, IEvaluatedAnnotationFrame frame, TableDef other)
      : base(parent, frame)
    {
      grid = new TableGrid(other.grid, this);
      dataSourceMoniker = other.dataSourceMoniker;
      firstDataSourceRow = other.firstDataSourceRow;
      lastDataSourceRow = other.lastDataSourceRow;
      dataSourceType = other.dataSourceType;
    }

    public new ITable GetEvaluation(IEvalContext context)
    {
      return (ITable)base.GetEvaluation(context);
    }

    /// <summary>
    /// The grid alone defines the size. The getter copies it into the base so both stay equal, and
    /// the setter ignores assigned values.
    /// </summary>
    public override double Width
    {
      get
      {
        double width = grid.Width;
        base.Width = width;
        return width;
      }
      set
      {
      }

    }

    public override double Height
    {
      get
      {
        double height = grid.Height;
        base.Height = height;
        return height;
      }
      set
      {
      }
    }

    public override void UpdateAnnotationLayout()
    {
      var parent = grid.Parent;
      // While the parent's evaluation has updates disabled, layout is skipped completely.
      if (parent != null && !parent.Evaluation.UpdateEnabled)
        return;

      // make sure grid layout happens before annotation layout to avoid couple of updates
      grid.UpdateLayout();
      //if grid.UpdateLayout() call results in call of this method again - abort current layout update
      if (grid.UpdateInProgress || grid.DrawInProgress)
        return;

      // The origin places the chosen anchor point of the grid at the annotation's origin. For
      // example, with RightTop anchoring and a 40 x 10 grid, the origin is (-40, -10, 0). Any
      // other anchor value leaves the previous origin in place.
      switch (AnchorPosition)
      {
        case AnchorPosition.LeftTop:
          grid.Origin = new Geometry.Point3D(0, -grid.Height, 0);
          break;
        case AnchorPosition.LeftBottom:
          grid.Origin = new Geometry.Point3D(0, 0, 0);
          break;
        case AnchorPosition.RightBottom:
          grid.Origin = new Geometry.Point3D(-grid.Width, 0, 0);
          break;
        case AnchorPosition.RightTop:
          grid.Origin = new Geometry.Point3D(-grid.Width, -grid.Height, 0);
          break;
        case AnchorPosition.LeftCenter:
          grid.Origin = new Geometry.Point3D(0, -grid.Height / 2, 0);
          break;
        case AnchorPosition.RightCenter:
          grid.Origin = new Geometry.Point3D(-grid.Width, -grid.Height / 2, 0);
          break;
        case AnchorPosition.TopCenter:
          grid.Origin = new Geometry.Point3D(-grid.Width / 2, -grid.Height, 0);
          break;
        case AnchorPosition.BottomCenter:
          grid.Origin = new Geometry.Point3D(-grid.Width / 2, 0, 0);
          break;
        case AnchorPosition.Center:
          grid.Origin = new Geometry.Point3D(-grid.Width / 2, -grid.Height / 2, 0);
          break;
      }
      base.UpdateAnnotationLayout();
    }

    public sealed override IEvaluation CreateEvaluation(IEvalContext context)
    {
      return new Table(context, this);
    }

    public sealed override IDefinition Clone()
    {
      return new TableDef(this);
    }

    public override bool Update()
    {
      if (!base.Update())
        return false;

      // A definition whose data source moniker cannot be resolved in this document fails the
      // update. A table with no data source passes.
      var source = DataSourceMoniker;
      if (source != null && !source.IsResolvable(Document, this))
        return false;

      return true;
    }

    IMoniker<IEvaluation> IInterDocRelationshipDefiningDef.RelationshipSource
    {
      get
      {
        return DataSourceMoniker;
      }
    }

    string IInterDocRelationshipDefiningDef.RelationshipType
    {
      get
      {
        return DocumentRelationshipType.TableDataSource;
      }
    }

    protected internal TableDef(Serialization.IDeserializationProxy proxy)
      : base(proxy)
    {
    }

    public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("grid", grid);
      info.AddValue("dataSourceMoniker", dataSourceMoniker);
      // The row bounds are written only when they differ from their defaults (0 and int.MaxValue).
      // SetObjectData restores those defaults when the entries are absent.
      if (firstDataSourceRow > 0)
        info.AddValue("firstDataSourceRow", firstDataSourceRow);
      if (lastDataSourceRow < int.MaxValue)
        info.AddValue("lastDataSourceRow", lastDataSourceRow);

      info.AddValue("dataSourceType", dataSourceType);
      // Deserialization goes through the versioned TableDef_v1 proxy, which then calls
      // SetObjectData.
      Serialization.DeserializationProxy.SetType(info, typeof(Serialization.TableDef_v1));
    }

    /// <summary>
    /// The grid and cells come back without parent links, so each cell is pointed back at this
    /// grid, and its text at this definition. A cell's Table can be set only once after loading, so
    /// the later pass in OnDeserialization has no effect on cells handled here.
    /// </summary>
    internal void SetObjectData(Serialization.TableDef_v1 data)
    {
      grid = data.grid;
      dataSourceMoniker = data.dataSourceMoniker;
      firstDataSourceRow = data.firstDataSourceRow ?? 0;
      lastDataSourceRow = data.lastDataSourceRow ?? int.MaxValue;
      dataSourceType = data.dataSourceType;
      grid.Parent = this;
      // Assumes each found cell's text is a Text instance, because the result of the cast is used
      // without a null check.
      for (int col = 0; col < grid.Columns.Count; col++)
      {
        for (int row = 0; row < grid.Rows.Count; row++)
        {
          TableCell cell;
          if (grid.TryGetTableCell(col, row, out cell))
          {
            cell.Table = grid;
            var text = cell.Text as Text;
            text.SetParent(this);
          }
        }
      }
    }

    public override void OnDeserialization(object sender)
    {
      base.OnDeserialization(sender);

      // The saved major version stays null when the document has none. Each text then receives
      // null.
      BuildVersion.MajorReleaseVersions? savedVersion = null;
      int temp;
      if (OblaLio.Document.TryGetSavedVersion(Document, out temp))
      {
        savedVersion = (BuildVersion.MajorReleaseVersions)temp;
      }

      for (int col = 0; col < grid.Columns.Count; col++)
      {
        for (int row = 0; row < grid.Rows.Count; row++)
        {
          TableCell cell;
          if (grid.TryGetTableCell(col, row, out cell))
          {
            cell.Table = grid;
            Text text = cell.Text as Text;
            if (text != null)
              text.OnDefinitionDeserialization(this, savedVersion);
          }
        }
      }
    }

    #region IHasTexts members

    public IEnumerable<IText> Texts
    {
      get
      {
        // Yields the text of every cell in the grid, as listed by Grid.Cells.
        foreach (var cell in Grid.Cells)
          yield return cell.Text;
      }
    }

    #endregion

    /// <summary>
    /// Gets the Grid instance of the TableDef.
    /// The element cannot be directly modified (in terms of being overwritten), but its members can.
    /// </summary>
    public ITableGrid Grid
    {
      get
      {
        return grid;
      }
    }

    /// <summary>
    /// Gets or sets the moniker of the TableDef's data source evaluation.
    /// </summary>
    public IMoniker<IEvaluation> DataSourceMoniker
    {
      get
      {
        return dataSourceMoniker;
      }
      set
      {
        dataSourceMoniker = value;
      }
    }

    /// <summary>
    /// Gets or sets the first index, from which the data from the data source should be inserted into the table. Must be a non-negative number.
    /// </summary>
    public int FirstDataSourceRow
    {
      // The bounds keep first <= last. A value that would break this is ignored rather than
      // clamped, and negative values become 0.
      get { return firstDataSourceRow; }
      set
      {
        if (value < 0)
          value = 0;

        if (lastDataSourceRow < value)
          return;

        // So with a last row of 5, setting the first row to 7 leaves the first row unchanged.
        firstDataSourceRow = value;
      }
    }
    /// <summary>
    /// Gets or sets the last index, from which the data from the data source should be inserted into the table. Must be a non-negative number.
    /// </summary>
    public int LastDataSourceRow
    {
      get { return lastDataSourceRow; }
      set
      {
        if (value < 0)
          value = 0;

        if (firstDataSourceRow > value)
          return;

        lastDataSourceRow = value;
      }
    }

    public string DataSourceType
    {
      get
      {
        if (dataSourceType == null)
          return string.Empty;
        return dataSourceType;
      }
      set
      {
        // An empty string is stored as it is, and only a null value is kept as null. The getter
        // turns null into an empty string.
        if (string.IsNullOrEmpty(value))
          dataSourceType = null;
        dataSourceType = value;
      }
    }

    /// <summary>
    /// Looks up the live evaluation by Id in the document's context. The result is null if there is
    /// no document or context, or if the evaluation is not an ITable.
    /// </summary>
    private ITable TableEvaluation
    {
      get
      {
        var document = Document;
        if (document == null)
          return null;
        var context = DocManager.Instance.GetContext(document);
        if (context == null)
          return null;
        return context.GetEvaluation(Id) as ITable;
      }
    }

    ITable IEvaluationProvider<ITable>.Evaluation
    {
      get
      {
        return TableEvaluation;
      }
    }

    IEvaluation IEvaluationProvider.Evaluation
    {
      get
      {
        return TableEvaluation;
      }
    }

    ObjectId IHasLayerDef.LayerId
    {
      get { return base.LayerId; }
      set { base.LayerId = value; }
    }

  }

  /// <summary>
  /// EventArgs for the TableCellValueChange event.
  /// </summary>
  public class TableCellValueChangedEventArgs : EventArgs
  {
    /// <summary>
    /// Creates a new instance of TableCellValueChangedEventArgs.
    /// </summary>
    /// <param name="row">The table cell's row index.</param>
    /// <param name="column">The table cell's column index.</param>
    public TableCellValueChangedEventArgs(int row, int column)
    {
      Row = row;
      Column = column;
    }

    /// <summary>
    /// Gets the table cell's row index.
    /// </summary>
    public int Row { get; private set; }

    /// <summary>
    /// Gets the table cell's column index.
    /// </summary>
    public int Column { get; private set; }
  }

  public class SelectionInTable
  {
    private ITable table;
    private int firstColumn = -1, lastColumn = -1;
    private int firstRow = -1, lastRow = -1;

    private SelectionInTable()
    {
    }

    /// <summary>
    /// Initalizes a new SeletionInTable to the equivalent of the whole table.
    /// </summary>
    /// <param name="table">The table of the selection.</param>
    public SelectionInTable(ITable table)
    {
      this.table = table;
    }

    /// <summary>
    /// Initalizes a new SeletionInTable to the specified cells.
    /// </summary>
    /// <param name="table">The table of the selection.</param>
    /// <param name="firtsColumn">The first column index of the selection.</param>
    /// <param name="firstRow">The first row index of the selection.</param>
    /// <param name="lastColumn">The last column index of the selection.</param>
    /// <param name="lastRow">The last row index of the selection.</param>
    public SelectionInTable(ITable table, int firtsColumn, int firstRow, int lastColumn, int lastRow)
    {
      this.table = table;
      this.firstColumn = firtsColumn;
      this.firstRow = firstRow;
      this.lastColumn = lastColumn;
      this.lastRow = lastRow;
    }

    /// <summary>
    /// Initalizes a new SeletionInTable to the specified TableCell.
    /// </summary>
    /// <param name="table">The table of the selection.</param>
    /// <param name="cell">The cell of the table.</param>
    public SelectionInTable(ITable table, TableCell cell)
    {
      this.table = table;
      int col, row;
      // If the cell is not found in the grid, the bounds stay at -1 and the selection is invalid.
      if (table.Grid.TryGetColumnAndRowByCell(cell, out col, out row))
      {
        firstColumn = col;
        firstRow = row;
        lastColumn = col;
        lastRow = row;
      }
    }

    /// <summary>
    /// Gets the table.
    /// </summary>
    public ITable Table
    {
      get
      {
        return table;
      }
    }

    /// <summary>
    /// Gets or sets the first column of the selection.
    /// </summary>
    public int FirstColumn
    {
      get { return firstColumn; }
      set { firstColumn = value; }
    }

    /// <summary>
    /// Gets or sets the last column of the selected.
    /// </summary>
    public int LastColumn
    {
      get { return lastColumn; }
      set { lastColumn = value; }
    }

    /// <summary>
    /// Gets or sets the first row of the selection.
    /// </summary>
    public int FirstRow
    {
      get { return firstRow; }
      set { firstRow = value; }
    }

    /// <summary>
    /// Gets or sets the last row of the selection.
    /// </summary>
    public int LastRow
    {
      get { return lastRow; }
      set { lastRow = value; }
    }

    /// <summary>
    /// Gets a List of TableCells that were selected with the last action.
    /// </summary>
    public List<TableCell> SelectedCells
    {
      get
      {
        List<TableCell> cells = new List<TableCell>();
        if (!IsValid)
          return cells;
        ITableGrid grid = table.Grid;
        for (int i = firstColumn; i <= lastColumn; i++)
        {
          for (int j = firstRow; j <= lastRow; j++)
          {
            TableCell cell;
            grid.TryGetTableCell(i, j, out cell);
            // A merged-over cell is replaced by the anchor cell of its merge, and the Contains
            // check keeps each anchor only once. So selecting any part of a merged block yields
            // that block's anchor cell exactly once.
            if (cell.HorzMerge || cell.VertMerge)
            {
              int col, row;
              grid.TryGetAnchor(i, j, out col, out row);
              grid.TryGetTableCell(col, row, out cell);
            }
            if (!cells.Contains(cell))
              cells.Add(cell);
          }
        }
        return cells;
      }
    }

    /// <summary>
    /// Gets if eligible for merging.
    /// </summary>
    public bool CanBeMerged
    {
      get
      {
        if (!IsValid)
          return false;
        // The grid takes a start cell plus counts, so the inclusive bounds become sizes. For
        // example, columns 2..4 give a count of 3.
        return table.Grid.CanBeMerged(firstColumn, firstRow, (lastColumn - firstColumn + 1), (lastRow - firstRow + 1));
      }
    }

    /// <summary>
    /// Gets if eligible for unmerging.
    /// </summary>
    public bool CanBeUnmerged
    {
      get
      {
        if (!IsValid)
          return false;
        return table.Grid.CanBeUnmerged(firstColumn, firstRow, (lastColumn - firstColumn + 1), (lastRow - firstRow + 1));
      }
    }

    /// <summary>
    /// Gets whether the selection is valid.
    /// </summary>
    public bool IsValid
    {
      get
      {
        if (table == null || table.IsDeleted)
          return false;
        // Valid means both corners lie inside the current grid and the first index is not past the
        // last, on both axes. The default of -1 therefore makes a selection from the table-only
        // constructor invalid until its bounds are set.
        if (firstColumn > -1 && firstColumn < table.Grid.Columns.Count && lastColumn > -1 && lastColumn < table.Grid.Columns.Count && firstColumn <= lastColumn &&
            firstRow > -1 && firstRow < table.Grid.Rows.Count && lastRow > -1 && lastRow < table.Grid.Rows.Count && firstRow <= lastRow)
          return true;
        return false;
      }
    }

    /// <summary>
    /// Turns any set of rectangles, which may overlap, into non-overlapping rectangles for
    /// highlighting. Rows are split into runs of adjacent columns, and equal runs on consecutive
    /// rows are then stacked. A single rectangle is returned as it is, and an empty list gives an
    /// empty result. All tiles take the table of the first rectangle.
    /// </summary>
    internal static List<SelectionInTable> GetHighlightedTiles(List<SelectionInTable> highlightedRects)
    {
      List<SelectionInTable> tilesOrdered = new List<SelectionInTable>();
      if (highlightedRects.Count > 0)
      {
        if (highlightedRects.Count == 1)
          tilesOrdered.Add(highlightedRects[0]);
        else
        {
          // Two or more rectangles may overlap, so they are first flattened into distinct (row,
          // column) cells. Duplicates are dropped here with a linear search, which makes this
          // quadratic in the number of cells.
          List<Tuple<int, int>> cellsOrdered = new List<Tuple<int, int>>();
          foreach (SelectionInTable rect in highlightedRects)
          {
            for (int row = rect.firstRow; row <= rect.lastRow; row++)
              for (int col = rect.firstColumn; col <= rect.lastColumn; col++)
              {
                Tuple<int, int> cell = new Tuple<int, int>(row, col);
                if (cellsOrdered.TrueForAll(hc => !hc.Equals(cell)))
                  cellsOrdered.Add(cell);
              }
          }
          // Sorting by row, then column, is what lets the tiling below walk each row left to
          // right. The tiling depends on this order.
          cellsOrdered.Sort((c1, c2) =>
          {
            int rowCompare = c1.Item1 - c2.Item1;
            if (rowCompare != 0)
              return rowCompare;
            return c1.Item2 - c2.Item2;
          });
          ITable table = highlightedRects[0].table;
          List<SelectionInTable> tiles = new List<SelectionInTable>();
          int tileRow = -1, tileFirstCol = -1, tileLastCol = -1;
          foreach (var cell in cellsOrdered)
          {
            // The first cell of the list opens the first tile. Each later cell either extends the
            // current tile by one column or closes it and opens a new one.
            if (tileRow == -1)
            {
              tileRow = cell.Item1;
              tileFirstCol = cell.Item2;
              tileLastCol = tileFirstCol;
            }
            else
            {
              // A cell extends the tile only if it is in the same row and directly follows the
              // tile's last column. Any gap, or a change of row, closes the tile. For example,
              // cells (2,1),(2,2),(2,4) give the tiles 1..2 and 4..4 on row 2.
              if (cell.Item1 == tileRow && cell.Item2 == tileLastCol + 1) //the cells of a row are ordered ascendingly, we can just iterate through them
                tileLastCol++;
              else
              {
                tiles.Add(new SelectionInTable(table, tileFirstCol, tileRow, tileLastCol, tileRow));
                tileRow = cell.Item1;
                tileFirstCol = cell.Item2;
                tileLastCol = tileFirstCol;
              }
            }
          }
          // The loop always leaves one tile open, so it is added here. This line is reached only
          // when there were at least two rectangles, so at least one cell exists.
          tiles.Add(new SelectionInTable(table, tileFirstCol, tileRow, tileLastCol, tileRow));
          List<int> highlightedTiles = new List<int>();
          // Second pass: a tile swallows each later tile that has exactly the same column range
          // and starts on the row right after the tile's current last row. Swallowed indexes are
          // recorded so they are never output on their own. Single-row tiles 1..2 on rows 2, 3 and
          // 4 become one tile of rows 2..4.
          for (int i = 0; i < tiles.Count; i++)
          {
            if (!highlightedTiles.Contains(i))
            {
              SelectionInTable tile = tiles[i];
              for (int j = i + 1; j < tiles.Count; j++)
              {
                if (!highlightedTiles.Contains(j))
                {
                  SelectionInTable joinTile = tiles[j];
                  if (tile.firstColumn == joinTile.firstColumn && tile.lastColumn == joinTile.lastColumn &&
                      joinTile.firstRow == tile.lastRow + 1)
                  {
                    highlightedTiles.Add(j);
                    tile = new SelectionInTable(table, tile.firstColumn, tile.firstRow, tile.lastColumn, joinTile.lastRow);
                  }
                }
              }
              tilesOrdered.Add(tile);
            }
          }
        }
      }
      return tilesOrdered;
    }
  }

  /// <summary>
  /// Represents data source in the annotation control. In the most cases, for a given table (e.g. BOM), the type of the data source
  /// is a string that is used to store the path to the component instance in the ROW class.
  /// </summary>
  [Serializable]
  public class DataSource
  {
    private ulong columnId;
    private string source = string.Empty;
    private object data;
    private List<Pair<ulong, ulong>> rowPath = new List<Pair<ulong, ulong>>();

    /// <summary>
    /// Initializes a new instance of the DataSource class.
    /// </summary>
    public DataSource()
    {
    }

    /// <summary>
    /// Initializes a new instance of the DataSource class.
    /// </summary>
    /// <param name="rowPath">The path of the row.</param>
    public DataSource(List<Pair<ulong, ulong>> rowPath)
    {
      // The pairs are copied, so later changes to the caller's list do not affect this path.
      foreach (var pair in rowPath)
        this.rowPath.Add(new Pair<ulong, ulong>(pair.First, pair.Second));
    }

    /// <summary>
    /// Initializes a new instance of the DataSource class.
    /// </summary>
    /// <param name="columnId">The Id of the column to which this data source applies.</param>
    /// <param name="source">A string that is used as data source by the user.</param>
    public DataSource(ulong columnId, string source)
    {
      this.columnId = columnId;
      this.source = source;
    }

    /// <summary>
    /// Initializes a new instance of the DataSource class.
    /// </summary>
    /// <param name="columnId">The Id of the column to which this data source applies.</param>
    /// <param name="rowPath">The path of the row.</param>
    /// <param name="source">A string that is used as data source by the user.</param>
    public DataSource(ulong columnId, List<Pair<ulong, ulong>> rowPath, string source)
    {
      this.columnId = columnId;
      foreach (var pair in rowPath)
        this.rowPath.Add(new Pair<ulong, ulong>(pair.First, pair.Second));
      this.source = source;
    }

    /// <summary>
    /// Initializes a new instance of the DataSource class.
    /// </summary>
    /// <param name="other">The other data source object to initialize from.</param>
    public DataSource(DataSource other)
    {
      // Data is not carried over by this constructor.
      columnId = other.columnId;
      foreach (var pair in other.rowPath)
        rowPath.Add(new Pair<ulong, ulong>(pair.First, pair.Second));
      this.source = other.source;
    }

    /// <summary>
    /// Gets the corresponding column id of this data source.
    /// </summary>
    public ulong ColumnId
    {
      get { return columnId; }
    }

    /// <summary>
    /// Gets the corresponding row path of this data source.
    /// </summary>
    public List<Pair<ulong, ulong>> RowPath
    {
      get { return rowPath; }
    }

    /// <summary>
    /// Gets or sets the source string of this data source.
    /// </summary>
    public string Source
    {
      get { return source; }
      set { this.source = value; }
    }

    /// <summary>
    /// Gets the data of this data source. This method is used internally for data type specific row sorting.
    /// </summary>
    public object Data
    {
      get { return data; }
      set { data = value; }
    }

    /// <summary>
    /// Checks if the row path that is represented by this data source is equal to the row path instance passed.
    /// </summary>
    /// <param name="rowPath">The row path instance to test.</param>
    /// <returns>True if the row path is equal. False otherwise.</returns>
    public bool IsPathEqualTo(List<Pair<ulong, ulong>> rowPath)
    {
      // Paths are equal only if they have the same length and every pair matches in order.
      if (this.rowPath.Count != rowPath.Count)
        return false;
      for (int i = 0; i < this.rowPath.Count; i++)
      {
        if ((this.rowPath[i].First == rowPath[i].First) && (this.rowPath[i].Second == rowPath[i].Second))
          continue;
        return false;
      }
      return true;
    }

    /// <summary>
    /// Checks if this data source has an unknown row property
    /// </summary>
    public bool DataSourceHasUnknownProperty(IEvaluation tableDataSource)
    {
      return this.BomHasUnknownProperty(tableDataSource);
    }
  }

  /// <summary>
  /// Represents a cell in the annotation control.
  /// </summary>
  [Serializable]
  public class TableCell
  {
    private bool hMerge;
    private bool vMerge;
    private Text text;
    private ulong id;
    private DataSource dataSource;

    [NonSerialized]
    private TableGrid table;
    [NonSerialized]
    private bool justLoaded;

    private int rowSpan = 1;
    private int colSpan = 1;

    /// <summary>
    /// Initializes a new instance of the TableCell class.
    /// </summary>
    public TableCell()
    {
      // Marks the cell as loaded but not yet attached, so that the Table setter accepts one
      // assignment.
      justLoaded = true;
    }

    /// <summary>
    /// Initializes a new instance of the TableCell class.
    /// </summary>
    /// <param name="table">The table the cell belongs to.</param>
    public TableCell(IEvaluationProvider<ITable> parent, TableGrid table)
    {
      text = OblaLio.Annotations.Text.MakeText(parent, true);
      this.table = table;
      // Each new cell takes a fresh id from the grid.
      id = table.GetNextCellId();
    }

    /// <summary>
    /// Initializes a new instance of the TableCell class.
    /// </summary>
    /// <param name="other">The table cell to initialize from.</param>
    public TableCell(IEvaluationProvider<ITable> parent, TableGrid table, TableCell other)
    {
      // The copy keeps the source cell's id, so the copied cell matches the original when rows are
      // reordered.
      rowSpan = other.rowSpan;
      colSpan = other.colSpan;
      hMerge = other.hMerge;
      vMerge = other.vMerge;
      text = new Text(other.text, parent);
      textDirection = other.textDirection;
      verticalAlignment = other.verticalAlignment;
      id = other.id;
      if (other.dataSource != null)
        dataSource = new DataSource(other.dataSource);
      this.table = table;
    }

    /// <summary>
    /// Gets the table grid the cell belongs to.
    /// </summary>
    public TableGrid Table
    {
      get { return table; }
      // Only takes effect once, on the first assignment after the parameterless constructor, which
      // is the one used by deserialization. A loaded cell with id 0 gets a fresh id from the grid
      // at that point.
      internal set
      {
        if (justLoaded)
        {
          justLoaded = false;
          table = value;
          if (id == 0)
            id = table.GetNextCellId();
        }
      }
    }

    /// <summary>
    /// Gets or sets the number of rows spaned(vertically) by the cell.
    /// </summary>
    public int RowSpan
    {
      get { return rowSpan; }
      set
      {
        // A span must be at least 1. A span of 1 means the cell covers only itself.
        Argument.IsGreaterThan("rowSpan", value, 0);
        rowSpan = value;
      }
    }

    /// <summary>
    /// Gets or sets the number of columns spaned(horizontally) by the cell.
    /// </summary>
    public int ColSpan
    {
      get { return colSpan; }
      set
      {
        Argument.IsGreaterThan("colSpan", value, 0);
        colSpan = value;
      }
    }

#pragma warning disable 1591
    public bool HorzMerge { get { return hMerge; } set { hMerge = value; } }
    public bool VertMerge { get { return vMerge; } set { vMerge = value; } }
#pragma warning restore 1591

    /// <summary>
    /// Gets or sets the cell's text direction.
    /// </summary>
    public TextDirection TextDirection { get { return textDirection; } set { textDirection = value; } }

    /// <summary>
    /// Gets or sets the cell's vertical alignment.
    /// </summary>
    public VerticalAlignment VerticalAlignment { get { return verticalAlignment; } set { verticalAlignment = value; } }
    
    private ExtensibleEnum<TextDirection> textDirection = TextDirection.Horizontal;
    private ExtensibleEnum<VerticalAlignment> verticalAlignment = VerticalAlignment.Top;

    /// <summary>
    /// Gets the cell's text.
    /// </summary>
    public IText Text
    {
      get { return text; }
    }

    /// <summary>
    /// Gets the cell's id. This is used to reorder data source elements in the table.
    /// </summary>
    public ulong Id
    {
      get
      {
        return id;
      }
    }

    /// <summary>
    /// Gets or sets the cell's data source. Used to sort rows.
    /// </summary>
    public DataSource DataSource
    {
      get
      {
        return dataSource;
      }
      set
      {
        dataSource = value;
      }
    }
  }

  [Serializable]
  public class TableColumn
  {
    private double width;
    private double? fixedWidth;
    private DataSource dataSource;

    /// <summary>
    /// Initializes a new instance of the TableColumn class.
    /// </summary>
    public TableColumn()
    {
    }

    /// <summary>
    /// Initializes a new instance of the TableColumn class.
    /// </summary>
    /// <param name="width">The width of the table column.</param>
    public TableColumn(double width)
    {
      this.width = width;
    }

    /// <summary>
    /// Initializes a new instance of the TableColumn class.
    /// </summary>
    /// <param name="other">The table column to initilize from.</param>
    public TableColumn(TableColumn other)
    {
      width = other.width;
      fixedWidth = other.fixedWidth;
      if (other.dataSource != null)
        dataSource = new DataSource(other.dataSource);
    }

    /// <summary>
    /// Gets or sets the width of the column.
    /// </summary>
    public double Width
    {
      get { return fixedWidth.HasValue ? fixedWidth.Value : width; }
      // While a fixed width is set, writes to Width are ignored. Negative widths are stored as 0.
      set { if (!fixedWidth.HasValue) width = (value < 0) ? 0 : value; }
    }

    /// <summary>
    /// Gets or sets the fixed width of the column.
    /// </summary>
    public double FixedWidth
    {
      // Returns -1 when no fixed width is set. After a fixed width has been set, it cannot be
      // cleared through this property.
      get { return fixedWidth.HasValue ? fixedWidth.Value : -1; }
      // A negative fixed width fixes the column at 0.
      set { fixedWidth = (value < 0) ? 0 : value; width = (value < 0) ? 0 : value; }
    }

    /// <summary>
    /// Gets or sets the column's data source. Used to sort rows.
    /// </summary>
    public DataSource DataSource
    {
      get
      {
        return dataSource;
      }
      set
      {
        dataSource = value;
      }
    }
  }

  /// <summary>
  /// Represents a row in the table.
  /// </summary>
  [Serializable]
  public class TableRow
  {
    private double height;
    private double? assignedHeight;
    private List<TableCell> cells = new List<TableCell>();
    private DataSource dataSource;

    /// <summary>
    /// Initializes a new instance of the TableRow class.
    /// </summary>
    public TableRow()
    {
    }

    /// <summary>
    /// Initializes a new instance of the TableRow class.
    /// </summary>
    /// <param name="nColumns">The number of columns in this row.</param>
    /// <param name="height">The height of the row.</param>
    public TableRow(IEvaluationProvider<ITable> parent, TableGrid table, int nColumns, double height)
    {
      // New rows store the given height as the assigned height. The computed Height is left at 0
      // here.
      AssignedHeight = height;
      for (int i = 0; i < nColumns; i++)
        cells.Add(new TableCell(parent, table));
    }

    /// <summary>
    /// Initializes a new instance of the TableRow class.
    /// </summary>
    /// <param name="other">The table row to initilize from.</param>
    public TableRow(IEvaluationProvider<ITable> parent, TableGrid table, TableRow other)
    {
      height = other.height;
      assignedHeight = other.assignedHeight;
      // The cells are copied deeply, so the new row shares no cells with the other row.
      foreach (var cell in other.cells)
        cells.Add(new TableCell(parent, table, cell));
      if (other.dataSource != null)
        dataSource = new DataSource(other.dataSource);
    }

    /// <summary>
    /// Gets or sets the height of the row.
    /// </summary>
    public double Height
    {
      get { return height; }
      // Negative heights are stored as 0.
      set { height = value < 0 ? 0 : value; }
    }

    /// <summary>
    /// Gets or sets the assigned height of the row.
    /// </summary>
    public double? AssignedHeight
    {
      get { return assignedHeight; }
      // A negative assigned height is treated as no assigned height, and null is stored.
      set { assignedHeight = value != null && value < 0 ? null : value; }
    }

    /// <summary>
    /// Gets the list of cells in this row.
    /// </summary>
    public List<TableCell> Cells
    {
      get { return cells; }
    }

    /// <summary>
    /// Gets or sets the table row data source. Used to sort rows.
    /// </summary>
    public DataSource DataSource
    {
      get
      {
        return dataSource;
      }
      set
      {
        dataSource = value;
      }
    }
  }
}
