/*
 * A file dialog panel with one check box that mirrors the shared
 * ModifySheetOptions.Instance.ApplyPaperChangesToAllSheets setting. The constructor copies the
 * stored value into the box, and each later click writes the box state straight back.
 */
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.UserInterface;


namespace OblaLio
{
    [ToolboxItem(false)]
    public class AddFormatApplyToAllSheetsOptionsControl : BaseFileDialogPanelControl
    {
        private IContainer components;
        private CheckBox applyToAllSheetsCheckButton;

        /// <summary>
        /// Shows ModifySheetOptions.ApplyPaperChangesToAllSheets; a click stores it back.
        /// </summary>
        public AddFormatApplyToAllSheetsOptionsControl(OpenFileDialogEx dialog)
            : base(dialog)
        {
            InitializeComponent();
            this.applyToAllSheetsCheckButton.Checked = ModifySheetOptions.Instance.ApplyPaperChangesToAllSheets;
            // The handler is attached only after the stored value is loaded, so setting the
            // initial Checked state does not write back into the options.
            this.applyToAllSheetsCheckButton.CheckedChanged += this.applyToAllSheetsCheckButton_CheckedChanged;
        }

        private void applyToAllSheetsCheckButton_CheckedChanged(object sender, System.EventArgs e)
        {
            ModifySheetOptions.Instance.ApplyPaperChangesToAllSheets = this.applyToAllSheetsCheckButton.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddFormatApplyToAllSheetsOptionsControl));
            this.applyToAllSheetsCheckButton = new CheckBox();
            this.SuspendLayout();
            resources.ApplyResources(this.applyToAllSheetsCheckButton, "applyToAllSheetsCheckButton");
            this.applyToAllSheetsCheckButton.Name = "applyToAllSheetsCheckButton";
            this.applyToAllSheetsCheckButton.UseVisualStyleBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.applyToAllSheetsCheckButton);
            this.Name = "AddFormatApplyToAllSheetsOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
