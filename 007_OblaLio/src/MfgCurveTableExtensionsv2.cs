/*
 * Carries feedrate edits between the table and the sketch curves' feedrate custom text attributes.
 * TrySyncMfgCurveTable scans the data rows for feedrate cells whose text differs from the stored
 * source. For each such cell it finds the curve behind the row's moniker and runs
 * SetCustomAttributeCommand on that curve's master with FeedrateAttributeSetter.
 * GetFeedrateAttributeValue reads the attribute back for display when rows are built.
 */
using System;
using System.Collections.Generic;

using OblaLio.Annotations;

namespace OblaLio
{
  public static partial class MfgCurveTableExtensions
  {
    public static bool TrySyncMfgCurveTable(this ITable table)
    {
      var grid = table.Grid;
      bool hasChanges = false;
      // A table with no data source, or one that is not a curve table, reports no changes.
      if (table.DataSource != null)
      {
        var mfgCurveTable = table.DataSource as IMfgCurveTable;
        if (mfgCurveTable == null)
        {
          return false;
        }
        int firstRowIndex, lastRowIndex;
        TryGetMfgCurveTableFirstRowIndex(table, out firstRowIndex);
        TryGetMfgCurveTableLastRowIndex(table, out lastRowIndex);
        // Only rows whose Data holds a sketch-curve moniker are considered. Within them, only
        // feedrate cells whose current text differs from DataSource.Source trigger an update.
        for (int rowIndex = firstRowIndex; rowIndex <= lastRowIndex; rowIndex++)
        {
          var currentRow = grid.Rows[rowIndex];
          if (currentRow.DataSource == null)
          {
            continue;
          }
          var currentMoniker = currentRow.DataSource.Data as IMoniker<Sketch.ISketchCurve>;
          if (currentMoniker == null)
          {
            continue;
          }
          foreach (TableCell tCell in currentRow.Cells)
          {
            if (!(tCell.DataSource != null && tCell.DataSource.ColumnId == FeedrateColumnId))
            {
              continue;
            }
            string newTextDocumentValue = string.Empty;
            if (tCell.DataSource != null)
            {
              newTextDocumentValue = TextHelper.GetString(tCell.Text);
              if (tCell.DataSource.Source == newTextDocumentValue)
              {
                continue;
              }
            }

            IEnumerable<Sketch.ISketchCurve> crvs = mfgCurveTable.Curves;
            foreach (Sketch.ISketchCurve scCrv in crvs)
            {
              // The first curve whose context resolves the row moniker to itself receives the new
              // text through an undoable command on the curve's master, and any change sets
              // hasChanges.
              if (currentMoniker.Resolve(scCrv.Context).Equals(scCrv))
              {
                SetCustomAttributeCommand<Sketch.ISketchCurve, string>.Execute(
                  scCrv.GetMaster(),
                  ReservedAttributeName.feedrateAttrName,
                  newTextDocumentValue, FeedrateAttributeSetter,
                  Properties.Resources.NoteEditCommandName);
                hasChanges = true;
                break;
              };
            }
          }
        }
      }
      return hasChanges;
    }
    /// <summary>
    /// The existing attribute is always removed first. Empty or null text therefore clears the
    /// feedrate, and any other text recreates the attribute with that value.
    /// </summary>
    private static void FeedrateAttributeSetter(Sketch.ISketchCurve sktcrv, string name, string value)
    {
      ICustomTextAttribute attr = CustomAttributeHelper.GetCustomAttribute<ICustomTextAttribute>(sktcrv, name);
      if (attr != null)
      {
        attr.Delete();
      }
      if (!string.IsNullOrEmpty(value))
      {
        CustomTextAttribute.Create(sktcrv, name, value);
      }
    }
    /// <summary>
    /// Returns an empty string when the row has no data source, holds no sketch-curve moniker,
    /// matches no curve, or the curve's master has no feedrate attribute. firstRowIndex is not
    /// read.
    /// </summary>
    private static string GetFeedrateAttributeValue(IMfgCurveTable mfgCurveTable, ITable table, int firstRowIndex, int currentRowIndex)
    {
      ICustomTextAttribute sktCrvFeedrateAttribute = null;
      var displayedValue = string.Empty;
      Sketch.ISketchCurve sktCrv = null;
      var grid = table.Grid;
      var currentRow = grid.Rows[currentRowIndex];
      if(currentRow.DataSource==null)
      {
        return displayedValue;
      }
      var currentMoniker = currentRow.DataSource.Data as IMoniker<Sketch.ISketchCurve>;
      if (currentMoniker == null)
      {
        return displayedValue;
      }
      IEnumerable<Sketch.ISketchCurve> crvs = mfgCurveTable.Curves;
      foreach (Sketch.ISketchCurve scCrv in crvs)
      {
        if (currentMoniker.Resolve(scCrv.Context).Equals(scCrv))
        {
          sktCrv = scCrv;
          break;
        };
      }
      if (sktCrv != null)
      {
        sktCrvFeedrateAttribute = CustomAttributeHelper.GetCustomAttribute<ICustomTextAttribute>(
          sktCrv.GetMaster(),
          ReservedAttributeName.feedrateAttrName);
      }
      if (sktCrvFeedrateAttribute != null)
      {
        displayedValue = sktCrvFeedrateAttribute.Value;
      }
      return displayedValue;
    }
  }
}
