/*
 * A dialog that collects either a name, description and icon path for a new tool button, or an
 * existing button to replace. The caller reads the result through ButtonName, Description,
 * IconPath, ReplaceButton and DoReplace. The radio buttons have AutoCheck off, so their Click
 * handlers set the checked state and enable either the three text boxes or the combo box. Browse
 * fills the icon path from a file picker. On becoming visible, the form lays its controls out in
 * three columns, puts the buttons under the rightmost column and fits its width to the contents.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio.Scripting
{
    public class PublishedToolDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button _okButton;
        private System.Windows.Forms.Button _cancelButton;
        private System.Windows.Forms.Label _lblName;
        private System.Windows.Forms.Button _btnBrowse;
        private System.Windows.Forms.Label _lblIcon;
        private System.Windows.Forms.TextBox _txtIconPath;
        private System.Windows.Forms.TextBox _txtName;
        private System.Windows.Forms.Label _lblDescription;
        private System.Windows.Forms.TextBox _txtDescription;
        private System.Windows.Forms.RadioButton _rbtnCreateNew;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox _cmbTool;
        private System.Windows.Forms.RadioButton _rbtnReplace;

        public PublishedToolDialog()
        {
            InitializeComponent();
        }

        public string ButtonName => _txtName.Text;

        public string Description => _txtDescription.Text;

        public string IconPath => _txtIconPath.Text;

        /// <summary>
        /// Null when nothing is selected or when the item is not an IScriptButton.
        /// </summary>
        public OblaLio.IScriptButton ReplaceButton => _cmbTool.SelectedItem as OblaLio.IScriptButton;

        public bool DoReplace => _rbtnReplace.Checked;

        /// <summary>
        /// The path box changes only when the picker returns OK, so cancelling keeps whatever was
        /// typed. The picker is disposed when the using block ends.
        /// </summary>
        private void _btnBrowse_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Filter = "Image Files(*.PNG; *.BMP; *.JPG; *.GIF )| *.PNG; *.BMP; *.JPG; *.GIF; | All files(*.*) | *.*";
                if (dlg.ShowDialog() == DialogResult.OK)
                    _txtIconPath.Text = dlg.FileName;
            }
        }

        private void _okButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void _rbtnCreateNew_Click(object sender, EventArgs e)
        {
            _rbtnCreateNew.Checked = true;
            _rbtnReplace.Checked = false;
            // The chained assignment gives all three text boxes the same enabled value, the
            // opposite of the combo box.
            _txtDescription.Enabled = _txtName.Enabled = _txtIconPath.Enabled = true;
            _cmbTool.Enabled = false;
        }

        private void _rbtnReplace_Click(object sender, EventArgs e)
        {
            _rbtnCreateNew.Checked = false;
            _rbtnReplace.Checked = true;
            _txtDescription.Enabled = _txtName.Enabled = _txtIconPath.Enabled = false;
            _cmbTool.Enabled = true;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible)
                return;

            // Position and space controls.
            var left = new Control[] {_lblName, _lblDescription, _lblIcon, label1};
            var right = new Control[] { _txtName, _txtDescription, _txtIconPath, _cmbTool };
            var furtherRight = new Control[] { _btnBrowse };
            // Places the text-box column relative to the labels, then the Browse column relative
            // to the text boxes, both with 5-pixel spacing. Cancel is then right-aligned with
            // Browse, and OK sits 5 pixels to Cancel's left.
            FormHelper.PositionControlsToRight(left, right, 5);
            FormHelper.PositionControlsToRight(right, furtherRight, 5);
            _cancelButton.Location = new Point(furtherRight.Last().Right - _cancelButton.Width, _cancelButton.Location.Y);
            _okButton.Location = new Point(_cancelButton.Location.X - _okButton.Width - 5, _okButton.Location.Y);

            var origAnchors = new Dictionary<Control, AnchorStyles>();
            var rightMost = 0;
            foreach (Control control in Controls)
            {
                origAnchors.Add(control, control.Anchor);
                // Top-left anchors keep every control still while ClientSize changes. The new
                // width is the furthest right edge plus 10; for example, a rightmost edge of 400
                // gives a client width of 410.
                control.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                if (control.Right > rightMost)
                    rightMost = control.Right;
            }

            // Resize to fit.
            ClientSize = new Size(rightMost + 10, ClientSize.Height);

            // Restore anchors.
            foreach (Control control in Controls)
                control.Anchor = origAnchors[control];

            // Only a minimum is set here, so unlike the group dialog this form has no maximum size
            // and its height can change.
            MinimumSize = Size;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PublishedToolDialog));
            this._okButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this._rbtnReplace = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this._cmbTool = new System.Windows.Forms.ComboBox();
            this._txtName = new System.Windows.Forms.TextBox();
            this._lblName = new System.Windows.Forms.Label();
            this._btnBrowse = new System.Windows.Forms.Button();
            this._lblIcon = new System.Windows.Forms.Label();
            this._txtIconPath = new System.Windows.Forms.TextBox();
            this._lblDescription = new System.Windows.Forms.Label();
            this._txtDescription = new System.Windows.Forms.TextBox();
            this._rbtnCreateNew = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.Name = "_okButton";
            this._okButton.UseVisualStyleBackColor = true;
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.UseVisualStyleBackColor = true;
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // _rbtnReplace
            // 
            resources.ApplyResources(this._rbtnReplace, "_rbtnReplace");
            this._rbtnReplace.AutoCheck = false;
            this._rbtnReplace.Name = "_rbtnReplace";
            this._rbtnReplace.TabStop = true;
            this._rbtnReplace.UseVisualStyleBackColor = true;
            this._rbtnReplace.Click += new System.EventHandler(this._rbtnReplace_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _cmbTool
            // 
            resources.ApplyResources(this._cmbTool, "_cmbTool");
            this._cmbTool.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbTool.FormattingEnabled = true;
            this._cmbTool.Name = "_cmbTool";
            // 
            // _txtName
            // 
            resources.ApplyResources(this._txtName, "_txtName");
            this._txtName.Name = "_txtName";
            // 
            // _lblName
            // 
            resources.ApplyResources(this._lblName, "_lblName");
            this._lblName.Name = "_lblName";
            // 
            // _btnBrowse
            // 
            resources.ApplyResources(this._btnBrowse, "_btnBrowse");
            this._btnBrowse.Name = "_btnBrowse";
            this._btnBrowse.UseVisualStyleBackColor = true;
            this._btnBrowse.Click += new System.EventHandler(this._btnBrowse_Click);
            // 
            // _lblIcon
            // 
            resources.ApplyResources(this._lblIcon, "_lblIcon");
            this._lblIcon.Name = "_lblIcon";
            // 
            // _txtIconPath
            // 
            resources.ApplyResources(this._txtIconPath, "_txtIconPath");
            this._txtIconPath.Name = "_txtIconPath";
            // 
            // _lblDescription
            // 
            resources.ApplyResources(this._lblDescription, "_lblDescription");
            this._lblDescription.Name = "_lblDescription";
            // 
            // _txtDescription
            // 
            resources.ApplyResources(this._txtDescription, "_txtDescription");
            this._txtDescription.Name = "_txtDescription";
            // 
            // _rbtnCreateNew
            // 
            this._rbtnCreateNew.AutoCheck = false;
            resources.ApplyResources(this._rbtnCreateNew, "_rbtnCreateNew");
            this._rbtnCreateNew.Name = "_rbtnCreateNew";
            this._rbtnCreateNew.TabStop = true;
            this._rbtnCreateNew.UseVisualStyleBackColor = true;
            this._rbtnCreateNew.Click += new System.EventHandler(this._rbtnCreateNew_Click);
            // 
            // PublishedToolDialog
            // 
            this.AcceptButton = this._okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cancelButton;
            this.Controls.Add(this._txtName);
            this.Controls.Add(this._lblDescription);
            this.Controls.Add(this._lblName);
            this.Controls.Add(this._btnBrowse);
            this.Controls.Add(this._rbtnCreateNew);
            this.Controls.Add(this._txtDescription);
            this.Controls.Add(this._rbtnReplace);
            this.Controls.Add(this._txtIconPath);
            this.Controls.Add(this._lblIcon);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._cmbTool);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "PublishedToolDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
