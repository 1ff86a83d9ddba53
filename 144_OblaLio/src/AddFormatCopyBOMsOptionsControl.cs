/*
 * A file dialog panel with one check box bound to ModifySheetOptions.Instance.CopyBoms. A click
 * stores the new state in the options, then RefreshControls reloads the box from the options and
 * asks the owning dialog to refresh its controls. The shared inRefresh flag makes the handler
 * ignore the CheckedChanged event that this reload raises, so the two methods do not call each
 * other in a loop.
 */
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.UserInterface;


namespace OblaLio
{
    [ToolboxItem(false)]
    public class AddFormatCopyBOMsOptionsControl : BaseFileDialogPanelControl
    {
        private readonly Flag inRefresh = new Flag();
        private IContainer components;
        private CheckBox copyBomsCheckbox;

        /// <summary>
        /// Shows ModifySheetOptions.CopyBoms; a click stores it back.
        /// </summary>
        public AddFormatCopyBOMsOptionsControl(OpenFileDialogEx dialog)
            : base(dialog)
        {
            InitializeComponent();
            this.copyBomsCheckbox.CheckedChanged += this.copyBomsCheckbox_CheckedChanged;
            // This runs once at construction, so the box starts from the stored value and the
            // dialog is refreshed before the panel is used.
            RefreshControls();
        }

        private void copyBomsCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            // Changes made by RefreshControls' own reload are ignored here.
            if (inRefresh)
                return;
            ModifySheetOptions.Instance.CopyBoms = copyBomsCheckbox.Checked;
            this.RefreshControls();
        }

        private void RefreshControls()
        {
            if (inRefresh)
                return;
            using (new SetFlag(inRefresh, true, true))
            {
                copyBomsCheckbox.Checked = ModifySheetOptions.Instance.CopyBoms;
                ((BaseFileDialogEx)Dialog).RefreshControls(this);
            }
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddFormatCopyBOMsOptionsControl));
            this.copyBomsCheckbox = new CheckBox();
            this.SuspendLayout();
            resources.ApplyResources(this.copyBomsCheckbox, "copyBomsCheckbox");
            this.copyBomsCheckbox.Name = "copyBomsCheckbox";
            this.copyBomsCheckbox.UseVisualStyleBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.copyBomsCheckbox);
            this.Name = "AddFormatCopyBOMsOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
