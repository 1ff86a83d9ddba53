using System.ComponentModel;
using System.Windows.Forms;

namespace OblaLio.Forms
{
    /// <summary>
    /// The journal save dialog's option panel when the journal has validation images: whether the saved journal's
    /// file name takes the images' id as a suffix (the option the save reads right after the dialog).
    /// </summary>
    [ToolboxItem(false)]
    internal class SaveJournalOptionsControl : BaseFileDialogPanelControl
    {
        private readonly CheckBox imageIdSuffixCheckBox;

        public SaveJournalOptionsControl(SaveFileDialogEx dialog)
        {
            imageIdSuffixCheckBox = new CheckBox
            {
                Text = "Add the image id to the file name",
                AutoSize = true,
                Checked = Options.Default.AddImageIdSuffixToJournalFilenames
            };
            imageIdSuffixCheckBox.CheckedChanged += (sender, e) =>
            {
                Options.Default.AddImageIdSuffixToJournalFilenames = imageIdSuffixCheckBox.Checked;
                dialog.RefreshControls(this);
            };
            Controls.Add(imageIdSuffixCheckBox);
            Height = imageIdSuffixCheckBox.PreferredSize.Height + 8;
        }
    }
}
