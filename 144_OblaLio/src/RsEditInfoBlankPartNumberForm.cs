/*
 * Dialog that lets the user edit or continue, where Edit closes with Cancel and Continue closes
 * with OK. Either button stores the checkbox state in the user settings.
 */
using System;
using System.Windows.Forms;

namespace OblaLio
{
  public partial class RsEditInfoBlankPartNumberForm : UIBaseForm  
  {
    public RsEditInfoBlankPartNumberForm()
    {
      InitializeComponent();
    }

    private void RsEditInfoBlankPartNumberForm_Load(object sender, EventArgs e)
    {
      this.CenterToParent();
    }

    private void continueButton_Click(object sender, EventArgs e)
    {
      // A ticked checkbox stores false here, so the warning is not shown next time.
      UserSettings.Default.ShowRsBlankPartNumberWarning = !this.dontShowAgainCheckBox.Checked;
      this.DialogResult = DialogResult.OK;
    }

    private void editButton_Click(object sender, EventArgs e)
    {
      UserSettings.Default.ShowRsBlankPartNumberWarning = !this.dontShowAgainCheckBox.Checked;
    }
  }
}
