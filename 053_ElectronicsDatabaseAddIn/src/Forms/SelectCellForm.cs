using System.Collections.Generic;
using System.Windows.Forms;

namespace ElectronicsDatabaseAddIn.Forms
{
  /// <summary>
  /// Asks which of a database's top circuit cells to import, when there is more than one (the open
  /// helpers' callers): the names are listed, the one at selectedIndex is chosen first, and OK
  /// closes with DialogResult.OK and the chosen name in SelectedCell; Cancel closes with Cancel.
  /// </summary>
  public class SelectCellForm : Form
  {
    private readonly ListBox CellsListBox = new ListBox();
    private readonly Button OK_button = new Button();
    private readonly Button Cancel_button = new Button();

    /// <summary>
    /// The chosen cell's name; null when nothing is chosen.
    /// </summary>
    public string SelectedCell => CellsListBox.SelectedItem as string;

    public SelectCellForm(List<string> cellNames, int selectedIndex = 0)
    {
      Text = "Select Cell";
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterParent;
      MinimizeBox = false;
      MaximizeBox = false;
      ShowInTaskbar = false;
      ClientSize = new System.Drawing.Size(300, 260);

      CellsListBox.SetBounds(12, 12, 276, 200);
      CellsListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      CellsListBox.Items.AddRange(cellNames.ToArray());
      if (selectedIndex >= 0 && selectedIndex < cellNames.Count)
        CellsListBox.SelectedIndex = selectedIndex;
      CellsListBox.DoubleClick += (sender, e) => { if (SelectedCell != null) { DialogResult = DialogResult.OK; Close(); } };

      OK_button.Text = "OK";
      OK_button.SetBounds(132, 224, 75, 23);
      OK_button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      OK_button.DialogResult = DialogResult.OK;

      Cancel_button.Text = "Cancel";
      Cancel_button.SetBounds(213, 224, 75, 23);
      Cancel_button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      Cancel_button.DialogResult = DialogResult.Cancel;

      AcceptButton = OK_button;
      CancelButton = Cancel_button;
      Controls.Add(CellsListBox);
      Controls.Add(OK_button);
      Controls.Add(Cancel_button);
    }
  }
}
