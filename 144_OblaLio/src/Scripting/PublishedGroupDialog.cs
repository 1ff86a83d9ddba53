/*
 * A dialog that asks whether to publish as a new group under a typed name or to replace a group
 * picked from a drop-down. The caller reads the answer after the dialog closes, through GroupName,
 * ReplaceGroup and DoReplace. The two radio buttons have AutoCheck off, so their Click handlers
 * set the checked state themselves and enable only the input that belongs to the chosen mode. Each
 * time the form becomes visible, OnVisibleChanged lines up the controls, moves the buttons under
 * the right column and sizes the window to its contents.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio.Scripting
{
    public class PublishedGroupDialog : UIBaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button _okButton;
        private System.Windows.Forms.Button _cancelButton;
        private System.Windows.Forms.Label _lblName;
        private System.Windows.Forms.TextBox _txtName;
        private System.Windows.Forms.RadioButton _rbtnCreateNew;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox _cmbGroup;
        private System.Windows.Forms.RadioButton _rbtnReplace;

        public PublishedGroupDialog()
        {
            InitializeComponent();
        }

        public string GroupName => _txtName.Text;

        /// <summary>
        /// Null when nothing is selected or when the selected item is not an IScriptGroup.
        /// </summary>
        public OblaLio.IScriptGroup ReplaceGroup => _cmbGroup.SelectedItem as OblaLio.IScriptGroup;

        public bool DoReplace => _rbtnReplace.Checked;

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

        /// <summary>
        /// Needed because AutoCheck is off: both buttons are set by hand so that only one stays
        /// checked, and the name box is enabled only in create mode.
        /// </summary>
        private void _rbtnCreateNew_Click(object sender, EventArgs e)
        {
            _rbtnCreateNew.Checked = true;
            _rbtnReplace.Checked = false;
            _txtName.Enabled = true;
            _cmbGroup.Enabled = false;
        }

        private void _rbtnReplace_Click(object sender, EventArgs e)
        {
            _rbtnCreateNew.Checked = false;
            _rbtnReplace.Checked = true;
            _txtName.Enabled = false;
            _cmbGroup.Enabled = true;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible)
                return;

            // Position and space controls.
            var left = new Control[] {_lblName, label1};
            var right = new Control[] { _txtName, _cmbGroup };
            FormHelper.PositionControlsToRight(left, right);
            // Cancel's right edge is lined up with the combo box's right edge, and OK sits 5
            // pixels to Cancel's left. For example, a combo Right of 300 with both buttons 75 wide
            // gives Cancel X 225 and OK X 145.
            _cancelButton.Location = new Point(right.Last().Right - _cancelButton.Width, _cancelButton.Location.Y);
            _okButton.Location = new Point(_cancelButton.Location.X - _okButton.Width - 5, _okButton.Location.Y);

            var origAnchors = new Dictionary<Control, AnchorStyles>();
            var rightMost = 0;
            foreach (Control control in Controls)
            {
                origAnchors.Add(control, control.Anchor);
                // Anchors are pinned to top-left while ClientSize changes, so right-anchored
                // controls are not moved or stretched by the resize. The original anchors are put
                // back below.
                control.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                if (control.Right > rightMost)
                    rightMost = control.Right;
            }

            // Resize to fit.
            ClientSize = new Size(rightMost + 10, ClientSize.Height);

            // Restore anchors.
            foreach (Control control in Controls)
                control.Anchor = origAnchors[control];

            // The fitted size becomes the minimum and the height is held to the current value, so
            // the user can only widen the dialog, up to 800.
            MinimumSize = Size;
            MaximumSize = new Size(800, Height);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PublishedGroupDialog));
            this._okButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this._txtName = new System.Windows.Forms.TextBox();
            this._lblName = new System.Windows.Forms.Label();
            this._rbtnCreateNew = new System.Windows.Forms.RadioButton();
            this._rbtnReplace = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this._cmbGroup = new System.Windows.Forms.ComboBox();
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
            // _rbtnCreateNew
            // 
            this._rbtnCreateNew.AutoCheck = false;
            resources.ApplyResources(this._rbtnCreateNew, "_rbtnCreateNew");
            this._rbtnCreateNew.Name = "_rbtnCreateNew";
            this._rbtnCreateNew.TabStop = true;
            this._rbtnCreateNew.UseVisualStyleBackColor = true;
            this._rbtnCreateNew.Click += new System.EventHandler(this._rbtnCreateNew_Click);
            // 
            // _rbtnReplace
            // 
            this._rbtnReplace.AutoCheck = false;
            resources.ApplyResources(this._rbtnReplace, "_rbtnReplace");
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
            // _cmbGroup
            // 
            resources.ApplyResources(this._cmbGroup, "_cmbGroup");
            this._cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbGroup.FormattingEnabled = true;
            this._cmbGroup.Name = "_cmbGroup";
            // 
            // PublishedGroupDialog
            // 
            this.AcceptButton = this._okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cancelButton;
            this.Controls.Add(this._cmbGroup);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._rbtnReplace);
            this.Controls.Add(this._txtName);
            this.Controls.Add(this._lblName);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._rbtnCreateNew);
            this.Controls.Add(this._okButton);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "PublishedGroupDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
