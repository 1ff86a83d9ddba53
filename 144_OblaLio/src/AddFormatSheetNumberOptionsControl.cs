/*
 * A file dialog panel that edits two linked ModifySheetOptions settings: whether a specific sheet
 * number is used, and the sheet number text. Toggling the check box stores the flag and reruns
 * RefreshControls. That method either fills and enables the text box from FormatSheetNumberString
 * or clears and disables it, then asks the owning dialog to refresh. Typing stores the text in the
 * options and reports any warnings. All handlers share the inRefresh flag, so changes made to the
 * controls from code are not written back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.UserInterface;


namespace OblaLio
{
    [ToolboxItem(false)]
    public class AddFormatSheetNumberOptionsControl : BaseFileDialogPanelControl
    {
        private readonly Flag inRefresh = new Flag();
        private IContainer components;
        private TextBox sheetNumberTextBox;
        private CheckBox useSpecificSheetNumberCheckBox;

        #region // Initializing

        /// <summary>
        /// Shows ModifySheetOptions' sheet number choice; edits go back into ModifySheetOptions.
        /// </summary>
        public AddFormatSheetNumberOptionsControl(OpenFileDialogEx dialog)
            : base(dialog)
        {
            InitializeComponent();
            this.sheetNumberTextBox.TextChanged += this.sheetNumberTextBox_TextChanged;
            this.useSpecificSheetNumberCheckBox.CheckedChanged += this.useSpecificSheetNumberCheckBox_CheckedChanged;
            RefreshControls();
        }

        private void RefreshControls()
        {
            if (inRefresh)
                return;
            using (new SetFlag(inRefresh, true, true))
            {

                useSpecificSheetNumberCheckBox.Checked = ModifySheetOptions.Instance.UseSpecificSheetNumber;
                if (ModifySheetOptions.Instance.UseSpecificSheetNumber)
                {
                    sheetNumberTextBox.Enabled = true;
                    sheetNumberTextBox.Text = ModifySheetOptions.Instance.FormatSheetNumberString;
                }
                else
                {
                    // Clearing the text raises TextChanged, but the inRefresh guard keeps the
                    // empty string out of FormatSheetNumberString. On this path the dialog is
                    // refreshed here and again after the branch.
                    sheetNumberTextBox.Text = string.Empty;
                    ((BaseFileDialogEx)Dialog).RefreshControls(this);
                    sheetNumberTextBox.Enabled = false;                    
                }
                ((BaseFileDialogEx)Dialog).RefreshControls(this);
            }                
        }

        #endregion

        private void sheetNumberTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (inRefresh)
                return;
            using (new SetFlag(inRefresh, true, true))
            {
                // The old value is kept for two reasons. A throwing setter can restore the box,
                // and a warning is reported only when the text actually changed.
                var oldValue = ModifySheetOptions.Instance.FormatSheetNumberString;
                var newValue = sheetNumberTextBox.Text;
                try
                {
                    ModifySheetOptions.Instance.FormatSheetNumberString = newValue;
                    if (!string.IsNullOrEmpty(ModifySheetOptions.Instance.FormatSheetNumberStringError) && oldValue != newValue)
                    {
                        Session.Current.StatusQueue.ReportStatus(ModifySheetOptions.Instance.FormatSheetNumberStringError, StatusMessageType.Warning);
                    }
                }
                catch (Exception)
                {
                    // The reverted text is set inside the flagged block, so it does not re-enter
                    // this handler and is not stored again.
                    sheetNumberTextBox.Text = oldValue;
                    Session.Current.StatusQueue.ReportStatus(string.Format(Properties.Resources.InvalidValueFormatString, newValue), StatusMessageType.Warning);
                }
            }
        }

        private void useSpecificSheetNumberCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (inRefresh)
                return;
            ModifySheetOptions.Instance.UseSpecificSheetNumber = this.useSpecificSheetNumberCheckBox.Checked;
            this.RefreshControls();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddFormatSheetNumberOptionsControl));
            this.sheetNumberTextBox = new TextBox();
            this.useSpecificSheetNumberCheckBox = new CheckBox();
            this.SuspendLayout();
            resources.ApplyResources(this.sheetNumberTextBox, "sheetNumberTextBox");
            this.sheetNumberTextBox.Name = "sheetNumberTextBox";
            resources.ApplyResources(this.useSpecificSheetNumberCheckBox, "useSpecificSheetNumberCheckBox");
            this.useSpecificSheetNumberCheckBox.Name = "useSpecificSheetNumberCheckBox";
            this.useSpecificSheetNumberCheckBox.UseVisualStyleBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.useSpecificSheetNumberCheckBox);
            this.Controls.Add(this.sheetNumberTextBox);
            this.Name = "AddFormatSheetNumberOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
