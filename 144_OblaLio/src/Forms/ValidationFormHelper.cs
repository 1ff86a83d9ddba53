/*
 * Shared helpers for the update button on validation forms. InitializeUpdateButton leaves the
 * button untouched while the journal reader is auto-updating; otherwise it gives the button a
 * warning tooltip and red text. ShowUpdateButtonError shows the matching error message box with an
 * OK button.
 */
#region Using directives

using System.Windows.Forms;
using OblaLio.UserInterface;

#endregion   // Using directives

namespace OblaLio.Forms
{
    static class ValidationFormHelper
    {
        public static void InitializeUpdateButton(Button button, ToolTip toolTip)
        {
            if (Session.JournalReader.AutoUpdating)
                return;
            toolTip.SetToolTip(button, "Cannot find tf.exe. Update your PATH environment variable");
            button.ForeColor = System.Drawing.Color.Red;
        }

        public static void ShowUpdateButtonError(Form form)
        {
            UIMessageBox.Show(form, "Cannot update test", "The test was not updated because tf.exe could not be found. " +
                "Update your PATH environment variable to include the location of tf.exe", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
