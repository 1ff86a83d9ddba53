/*
 * Occurrence of a table under an instance transform that keeps no table state of its own. Each
 * grid, note, active-cell, highlight and data-source member reads, writes or calls the same member
 * on the master table. Calls made through the occurrence therefore act on the master's state. Only
 * the parent setter is refused.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
  public class TableOcc : AnnotationOcc, ITableOcc
  {
    /// <summary>
    /// Returns this object typed as ITableOcc.
    /// </summary>
    protected ITableOcc ITableOcc
    {
      get
      {
        return (ITableOcc) this;
      }
    }

    public ITableGrid Grid
    {
      get
      {
        return this.Master.Grid;
      }
    }

    public ITableNote Note
    {
      get
      {
        return this.Master.Note;
      }
    }

    public int ActiveColumn
    {
      get
      {
        return this.Master.ActiveColumn;
      }
    }

    public int ActiveRow
    {
      get
      {
        return this.Master.ActiveRow;
      }
    }

    /// <summary>
    /// Setting the active cell here moves the master's active cell.
    /// </summary>
    public void SetActiveCell(int column, int row)
    {
      this.Master.SetActiveCell(column, row);
    }

    public bool HasDataSource
    {
      get
      {
        return this.Master.HasDataSource;
      }
    }

    public IEvaluation DataSource
    {
      get
      {
        return this.Master.DataSource;
      }
      set
      {
        this.Master.DataSource = value;
      }
    }

    /// <summary>
    /// First and last data-source rows are stored on the master, so both ends of the range change
    /// there.
    /// </summary>
    public int FirstDataSourceRow
    {
      get
      {
        return this.Master.FirstDataSourceRow;
      }
      set
      {
        this.Master.FirstDataSourceRow = value;
      }
    }

    public int LastDataSourceRow
    {
      get
      {
        return this.Master.LastDataSourceRow;
      }
      set
      {
        this.Master.LastDataSourceRow = value;
      }
    }

    /// <summary>
    /// Updating and syncing run on the master; this occurrence has no separate copy to refresh.
    /// </summary>
    public void UpdateFromDataSource()
    {
      this.Master.UpdateFromDataSource();
    }

    public bool UpdateEnabled
    {
      get
      {
        return this.Master.UpdateEnabled;
      }
    }

    public void SyncWithDataSource()
    {
      this.Master.SyncWithDataSource();
    }

    public bool NeedsSyncDataSource
    {
      get
      {
        return this.Master.NeedsSyncDataSource;
      }
      set
      {
        this.Master.NeedsSyncDataSource = value;
      }
    }

    public void SyncDataSource()
    {
      this.Master.SyncDataSource();
    }

    public string DataSourceType
    {
      get
      {
        return this.Master.DataSourceType;
      }
      set
      {
        this.Master.DataSourceType = value;
      }
    }

    /// <summary>
    /// Handlers are attached to and removed from the master's event, so they hear about cell
    /// changes to the master table.
    /// </summary>
    public event EventHandler<TableCellValueChangedEventArgs> CellValueModified
    {
      add
      {
        this.Master.CellValueModified += value;
      }
      remove
      {
        this.Master.CellValueModified -= value;
      }
    }

    public IEnumerable<SelectionInTable> HighlightedRects
    {
      get
      {
        return this.Master.HighlightedRects;
      }
    }

    public IEnumerable<SelectionInTable> HighlightedTiles
    {
      get
      {
        return this.Master.HighlightedTiles;
      }
    }

    /// <summary>
    /// Adds the column/row rectangle to the master's highlight list, which HighlightedRects then
    /// returns.
    /// </summary>
    public void AddHighlightedRect(int firtsColumn, int firstRow, int lastColumn, int lastRow)
    {
      this.Master.AddHighlightedRect(firtsColumn, firstRow, lastColumn, lastRow);
    }

    public void ClearHighlightedRects()
    {
      this.Master.ClearHighlightedRects();
    }

    /// <summary>
    /// The original is the table or occurrence this one was made from; Master is read through the
    /// base and typed as ITable.
    /// </summary>
    public TableOcc( ITransformInstance instance, ITable original )
      : base( instance, original )
    {
    }

    public new ITable Original
    {
      get { return (ITable) base.Original; }
    }

    public new ITable Master
    {
      get { return (ITable) base.Master; }
    }

    public IMoniker<ITable> GetTargetMoniker( IEvalContext sourceContext )
    {
      return this.GetMoniker<ITable>( sourceContext );
    }

    public IMoniker<ITable> Moniker
    {
      get { return this.GetMoniker<ITable>( this.Context ); }
    }

    public new ITableDef Definition
    {
      get { return (ITableDef) base.Definition; }
    }

    /// <summary>
    /// Reading the parent goes to the base; setting it throws Occurrence.ErrorNotSupported.
    /// </summary>
    public new IEvaluation Parent
    {
      get { return base.Parent; }

      set
      {
        throw Occurrence.ErrorNotSupported;
      }
    }

    /// <summary>
    /// Sealed so that derived types cannot change this: nested occurrences are always plain
    /// TableOcc objects with this one as original.
    /// </summary>
    public sealed override IOccurrence CreateOccurrence( IInstance instance )
    {
      return new TableOcc( (ITransformInstance) instance, this );
    }
  }
}
