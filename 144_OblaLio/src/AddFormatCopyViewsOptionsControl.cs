/*
 * A file dialog panel with one check box bound to ModifySheetOptions.Instance.CopyViews. A click
 * stores the new state in the options, then RefreshControls reloads the box from the options and
 * asks the owning dialog to refresh its controls. The shared inRefresh flag makes the handler skip
 * the CheckedChanged event raised by that reload, which keeps the store and the refresh from
 * recursing.
 */
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.UserInterface;


namespace OblaLio
{
    [ToolboxItem(false)]
    public class AddFormatCopyViewsOptionsControl : BaseFileDialogPanelControl
    {
        private readonly Flag inRefresh = new Flag();
        private IContainer components;
        private CheckBox copyViewsCheckbox;

        /// <summary>
        /// Shows ModifySheetOptions.CopyViews; a click stores it back.
        /// </summary>
        public AddFormatCopyViewsOptionsControl(OpenFileDialogEx dialog)
            : base(dialog)
        {
            InitializeComponent();
            // This handler writes CopyViews. It is attached before the first RefreshControls call,
            // so the initial load already passes through the inRefresh guard.
            this.copyViewsCheckbox.CheckedChanged += this.copyBomsCheckbox_CheckedChanged;
            RefreshControls();
        }

        private void copyBomsCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (inRefresh)
                return;
            ModifySheetOptions.Instance.CopyViews = copyViewsCheckbox.Checked;
            this.RefreshControls();
        }

        private void RefreshControls()
        {
            if (inRefresh)
                return;
            using (new SetFlag(inRefresh, true, true))
            {
                copyViewsCheckbox.Checked = ModifySheetOptions.Instance.CopyViews;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddFormatCopyViewsOptionsControl));
            this.copyViewsCheckbox = new CheckBox();
            this.SuspendLayout();
            resources.ApplyResources(this.copyViewsCheckbox, "copyViewsCheckbox");
            this.copyViewsCheckbox.Name = "copyViewsCheckbox";
            this.copyViewsCheckbox.UseVisualStyleBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.copyViewsCheckbox);
            this.Name = "AddFormatCopyViewsOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
