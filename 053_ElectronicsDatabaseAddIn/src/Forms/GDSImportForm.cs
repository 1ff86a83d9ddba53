/*
 * Shows the layers of a layer collection in an editable grid so the user can adjust them before
 * import, optionally overlaying values read from a stackup file. The constructor builds a sortable
 * list from the collection, fills stream numbers from numeric layer names, binds the list to the
 * grid and arranges its columns. The cell validation handlers accept Thickness and Elevation text
 * only when ParseLengthValue can read it as a length, then rewrite the accepted text in a compact
 * form. Editing Elevation, or importing a stackup, re-sorts the rows by descending elevation. The
 * caller reads the result through ImportLayerInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Melmedex.Prireza.Edb;
using Melmedex.Prireza.Edb.Cell;
using MessageBox=System.Windows.Forms.MessageBox;

namespace ElectronicsDatabaseAddIn.Forms
{
  public partial class GDSImportForm : Form
  {
    /// <summary>
    /// ToList builds a new list, so adding or removing entries in the result leaves the grid's
    /// bound list unchanged.
    /// </summary>
    public List<LayerInfo> ImportLayerInfo => _layerInfo.ToList();

    private SortableLayerInfoList _layerInfo;
    private LayerCollection _sourceLC;

    public GDSImportForm(LayerCollection lc)
    {
      InitializeComponent();
      _sourceLC = lc;
      _layerInfo = new SortableLayerInfoList( LayerInfo.GetFromLayerCollection(_sourceLC).ToList());
      foreach (var li in _layerInfo)
      {
        int n;
        // A layer named, for example, "17" gets StreamNumber 17; layers with non-numeric names
        // keep the stream number set by GetFromLayerCollection.
        if (int.TryParse(li.Name, out n))
        {
          li.StreamNumber = n;
        }
      }
      // The grid generates its columns from the bound item properties, so every column name looked
      // up below must match a LayerInfo property.
      LayersDataGridView.DataSource = _layerInfo;
      LayersDataGridView.Columns["StreamNumber"].DisplayIndex = 0;
      LayersDataGridView.Columns["StreamNumber"].HeaderText = "Stream #";
      LayersDataGridView.Columns["StreamNumber"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      LayersDataGridView.Columns["StreamNumber"].Width = 60;
      // StreamNumber is the key that ImportStackupButton_Click uses to match imported layers to
      // rows, so users cannot edit it.
      LayersDataGridView.Columns["StreamNumber"].ReadOnly = true;
      LayersDataGridView.Columns["StreamNumber"].Resizable = DataGridViewTriState.False;
      // No column is user-sortable; rows are reordered only by the code's Elevation sorts.
      LayersDataGridView.Columns["StreamNumber"].SortMode = DataGridViewColumnSortMode.NotSortable;
      LayersDataGridView.Columns["Import"].DisplayIndex = 1;
      LayersDataGridView.Columns["Import"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      LayersDataGridView.Columns["Import"].Width = 60;
      LayersDataGridView.Columns["Import"].Resizable= DataGridViewTriState.False;
      LayersDataGridView.Columns["Import"].SortMode = DataGridViewColumnSortMode.NotSortable;
      LayersDataGridView.Columns["Name"].DisplayIndex = 2;
      LayersDataGridView.Columns["Name"].SortMode = DataGridViewColumnSortMode.NotSortable;
      LayersDataGridView.Columns["Elevation"].DisplayIndex = 3;
      LayersDataGridView.Columns["Elevation"].SortMode = DataGridViewColumnSortMode.NotSortable;
      LayersDataGridView.Columns["Thickness"].DisplayIndex = 4;
      LayersDataGridView.Columns["Thickness"].SortMode = DataGridViewColumnSortMode.NotSortable;
      LayersDataGridView.Columns["ElevationVal"].Visible = false;
      LayersDataGridView.Columns["ThicknessVal"].Visible = false;
      LayersDataGridView.Columns["LayerColor"].Visible = false;
    }

    /// <summary>
    /// The message goes to the status label even when no control is given; a negative padding such
    /// as -20 draws the icon inside the control's right edge.
    /// </summary>
    private void SetErrorProvider(Control cntrl, string errorMsg, int iconPadding = 0)
    {
      if (cntrl != null)
      {
        GDSImportErrorProvider.SetError(cntrl, errorMsg);
        GDSImportErrorProvider.SetIconAlignment(cntrl, ErrorIconAlignment.MiddleRight);
        GDSImportErrorProvider.SetIconPadding(cntrl, iconPadding);
      }
      GDSImportToolStripStatusLabel.Text = errorMsg;
    }

    private void ClearErrorProvider(Control cntrl)
    {
      if (cntrl != null)
      {
        // Clear removes error icons from every control, not only cntrl.
        GDSImportErrorProvider.Clear();
      }
      GDSImportToolStripStatusLabel.Text = "";
    }

    private bool IsLengthValue(string str)
    {
      double val, mult;
      string unit;
      return ParseLengthValue(str, out val, out unit, out mult);
    }

    private bool ParseLengthValue(string str, out double val, out string unit, out double multiplier)
    {
      val = 0;
      unit = "";
      multiplier = 0.0;
      // RightToLeft makes the optional unit group match first from the end, so "10mm" splits into
      // "10" and "mm" instead of .* swallowing the unit. "uin" is listed before "in" so "5uin" is
      // not split as "5u" plus "in".
      Match m = Regex.Match(str, @"^(?<number>.*)\s*(?<unit>fm|pm|nm|um|mm|cm|dm|meter|km|uin|mil|in|ft|yd)?$", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);

      if (!m.Success)
      {
        return false;
      }

      try
      {
        val = Convert.ToDouble(m.Groups["number"].Value);
        unit = m.Groups["unit"].Value;
      }
      catch (Exception)
      {
        return false;
      }

      if (String.IsNullOrEmpty(unit) || unit.Equals("meter", StringComparison.OrdinalIgnoreCase))
      {
        // Text without a unit is taken as meters.
        multiplier = 1.0;
      }
      else if (unit.Equals("fm", StringComparison.OrdinalIgnoreCase))
      {
        multiplier = 1e-15;
      }
      else if (unit.Equals("pm", StringComparison.OrdinalIgnoreCase))
      {
        multiplier = 1e-12;
      }
      else if (unit.Equals("nm", StringComparison.OrdinalIgnoreCase))
      {
        multiplier = 1e-9;
      }
      else if (unit.Equals("um", StringComparison.OrdinalIgnoreCase))
      {
        multiplier = 1e-6;
      }
      else if (unit.Equals("mm", StringComparison.OrdinalIgnoreCase))
      {
        multiplier = 1e-3;
      }
      else if (unit.Equals("cm", StringComparison.OrdinalIgnoreCase))
      {
        multiplier = 1e-2;
      }
      else if (unit.Equals("dm", StringComparison.OrdinalIgnoreCase))
      {
        multiplier = 1e-1;
      }
      else if (unit.Equals("km", StringComparison.OrdinalIgnoreCase))
      {
        multiplier = 1e3;
      }
      else if (unit.Equals("uin", StringComparison.OrdinalIgnoreCase))
      {
        multiplier = 2.54e-8;
      }
      else if (unit.Equals("mil", StringComparison.OrdinalIgnoreCase))
      {
        // For example, "4mil" gives val 4 × 2.54e-5 = 1.016e-4 meters.
        multiplier = 2.54e-5;
      }
      else if (unit.Equals("in", StringComparison.OrdinalIgnoreCase))
      {
        multiplier = 2.54e-2;
      }
      else if (unit.Equals("ft", StringComparison.OrdinalIgnoreCase))
      {
        multiplier = 30.48e-2;
      }
      else if (unit.Equals("yd", StringComparison.OrdinalIgnoreCase))
      {
        multiplier = 0.91440000028;
      }

      // val is now in meters; the multiplier is returned so callers can recover the number as
      // typed.
      val *= multiplier;

      return true;
    }

    private void LayersDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
      var column = LayersDataGridView.Columns[e.ColumnIndex];
      if (column.HeaderText == "Thickness" || column.HeaderText == "Elevation")
      {
        // Setting e.Cancel keeps the user in the cell editor until the text parses.
        if (!IsLengthValue(e.FormattedValue.ToString()))
        {
          // Cancel the change and make an error indicator.
          e.Cancel = true;
          SetErrorProvider((sender as DataGridView).EditingControl, "Must be valid length string", -20);
        }
      }
    }

    private void LayersDataGridView_CellValidated(object sender, DataGridViewCellEventArgs e)
    {
      var column = LayersDataGridView.Columns[e.ColumnIndex];

      if (column.HeaderText == "Thickness" || column.HeaderText == "Elevation")
      {
        // The cell is looked up by header text, which works only while these columns' header text
        // equals their column name.
        var cellVal = LayersDataGridView.Rows[e.RowIndex].Cells[column.HeaderText].FormattedValue.ToString();
        double val;
        string unit;
        double multiplier;
        if (ParseLengthValue(cellVal, out val, out unit, out multiplier))
        {
          // Dividing by the multiplier restores the typed number and drops any space before the
          // unit, so "10 mm" becomes "10mm" and "0.5" stays "0.5".
          LayersDataGridView.Rows[e.RowIndex].Cells[column.HeaderText].Value = String.Format("{0}{1}", val / multiplier, unit);
        }
      }
      // Runs for every column, so validating any cell clears the status label and all error icons.
      ClearErrorProvider(sender as DataGridView);
    }

    private void LayersDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      var column = LayersDataGridView.Columns[e.ColumnIndex];
      if (column.Name == "Elevation")
      {
        // Sorting here keeps the rows in elevation order as soon as an Elevation value changes.
        LayersDataGridView.Sort(LayersDataGridView.Columns["Elevation"], ListSortDirection.Descending);
      }

    }

    private void ImportStackupButton_Click(object sender, EventArgs e)
    {
      OpenFileDialog importOpenFileDialog = new OpenFileDialog();

      importOpenFileDialog.Filter = "Layer files (*.xml;*.tech;*.layermap)|*.xml;*.tech;*.layermap|All Files (*.*)|*.*";
      importOpenFileDialog.RestoreDirectory = true;

      // The dialog is disposed on both the cancel and the success path.
      if (importOpenFileDialog.ShowDialog() != DialogResult.OK)
      {
        importOpenFileDialog.Dispose();
        return;
      }

      var fileName = importOpenFileDialog.FileName;
      importOpenFileDialog.Dispose();
      var ext = Path.GetExtension(fileName);

      var layerInfo = new List<LayerInfo>();
      bool isReadFile = false;

      // Any other extension, reachable through "All Files", leaves isReadFile false and ends in
      // the read-failed message.
      if (ext.Equals(".layermap", StringComparison.CurrentCultureIgnoreCase))
      {
        isReadFile = LayerInfo.ReadLayerMapFile(fileName, out layerInfo);
      }
      else if (ext.Equals(".tech", StringComparison.CurrentCultureIgnoreCase))
      {
        isReadFile = LayerInfo.ReadTechFile(fileName, out layerInfo);
      }
      else if (ext.Equals(".xml", StringComparison.CurrentCultureIgnoreCase))
      {
        isReadFile = LayerInfo.ReadXmlControlFile(fileName, out layerInfo);
      }

      if (!isReadFile)
      {
        SetErrorProvider(ImportStackupButton, String.Format("Read \"{0}\" failed", Path.GetFileName(fileName)));
        return;
      }

      // Each row whose stream number appears in the file is replaced by the first matching
      // imported layer; rows without a match are unchecked for import, and imported layers with no
      // matching row are ignored. For example, rows 1, 2 and 5 against a file with 1 and 5 keep 2
      // but clear its Import flag.
      for (int i = 0; i < _layerInfo.Count; i++)
      {
        var ll = layerInfo.Where(l => l.StreamNumber == _layerInfo[i].StreamNumber).FirstOrDefault();
        if (ll == null)
        {
          _layerInfo[i].Import = false;
        }
        else
        {
          _layerInfo[i] = ll;
        }
      }
      // Replaced rows can carry new elevations, so the list is sorted again.
      LayersDataGridView.Sort(LayersDataGridView.Columns["Elevation"], ListSortDirection.Descending);
 
      return;
    }
  }
}
