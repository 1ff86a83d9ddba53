/*
 * Borderless dialog that lets the user edit a drawing sheet's name and an optional override name
 * for the structure tree. The constructor loads both names through GetDrawingSheetNames and places
 * the form at the given point or centred on its parent. OK closes the form with DialogResult.OK
 * only after ValidateValues passes. WndProc closes the form by itself when the handled window
 * message carries a zero WParam. The showingMessage flag, set around the validation message box,
 * suppresses that close.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.UserInterface;
using OblaLio.Drawing;
using OblaLio.Win32;
using OblaLio.Properties;

namespace OblaLio
{
	public class RenameDrawingSheetForm : System.Windows.Forms.Form
	{
		private IInteractionWindow window;
		private IDrawingSheet sheet;
		private bool showingMessage;
		private System.Windows.Forms.Panel panel1;
		private DevComponents.DotNetBar.Controls.TextBoxX overrideNameTextBox;
		private System.Windows.Forms.CheckBox overrideNameCheckBox;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button OKButton;
		private DevComponents.DotNetBar.Controls.TextBoxX nameTextBox;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public RenameDrawingSheetForm(IInteractionWindow window, IDrawingSheet sheet, Point location)
		{
			InitializeComponent();
			this.window = window;
            if (DesignMode)
            {
                return;
            }

			this.sheet = sheet;

			string name;
			string structureTreeName;
			bool hasStructureTreeName;
			GetDrawingSheetNames(sheet, out name, out hasStructureTreeName, out structureTreeName);

			nameTextBox.Text = name;
			overrideNameCheckBox.Checked = hasStructureTreeName;
			// A null sheet leaves structureTreeName null, so the override box keeps its designer
			// text.
			if (structureTreeName != null)
				overrideNameTextBox.Text = structureTreeName;
			// The override box is editable only when the sheet already has an override name.
			overrideNameTextBox.Enabled = hasStructureTreeName;

            FormHelper.PositionControlToRight(label29, nameTextBox, 10);

            // An empty Point means no position was requested.
            if (!location.IsEmpty)
                this.Location = location;
            else
                this.StartPosition = FormStartPosition.CenterParent;

            DialogResult = DialogResult.None;
		}

		private void RenameDrawingSheetForm_Load(object sender, System.EventArgs e)
		{
            if (DesignMode)
            {
                return;
            }

			// Focus goes to the override name when it can be edited, otherwise to the name box.
			if (overrideNameTextBox.Enabled)
				UnsafeNativeMethods.SetFocus(overrideNameTextBox.Handle);
			else if (nameTextBox.Enabled)
				UnsafeNativeMethods.SetFocus(nameTextBox.Handle);
		}

		private void ok_Click(object sender, System.EventArgs e)
		{
			// The OK button's own DialogResult is applied to the form before Click runs. Resetting
			// it to None keeps a modal form open when validation fails.
			DialogResult = DialogResult.None;
			if (ValidateValues())
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private bool ValidateValues()
		{
			try
			{
				// Checks run in order, and only the first failure's message is shown: a checked
				// override needs text, and an enabled name box needs text.
				if (overrideNameCheckBox.Checked && string.IsNullOrEmpty(overrideNameTextBox.Text))
				{					
					throw new Exception(Resources.RenameViewOverrideNameError);
				}
				if (nameTextBox.Enabled && string.IsNullOrEmpty(nameTextBox.Text))
				{
					throw new Exception(Resources.RenameViewNameError);
				}
			}
			catch (Exception e)
			{
				showingMessage = true;
				// The finally clears the flag even if showing the box throws, so WndProc can close
				// the form again afterwards.
				try
				{
					UIMessageBox.Show(this, e.Message);
				}
				finally
				{
					showingMessage = false;
				}
				return false;
			}
			return true;
		}

		private void overrideNameCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
		}

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0086)
            {
                bool active = m.WParam.ToInt32() != 0;
                if (!active && !showingMessage)
                {
                    Close();
                }
            }

            base.WndProc(ref m);
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenameDrawingSheetForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.overrideNameTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.overrideNameCheckBox = new System.Windows.Forms.CheckBox();
            this.label29 = new System.Windows.Forms.Label();
            this.nameTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.cancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.overrideNameTextBox);
            this.panel1.Controls.Add(this.overrideNameCheckBox);
            this.panel1.Controls.Add(this.label29);
            this.panel1.Controls.Add(this.nameTextBox);
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Controls.Add(this.OKButton);
            this.panel1.Name = "panel1";
            // 
            // overrideNameTextBox
            // 
            this.overrideNameTextBox.Border.Class = "TextBoxBorder";
            this.overrideNameTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.overrideNameTextBox, "overrideNameTextBox");
            this.overrideNameTextBox.Name = "overrideNameTextBox";
            // 
            // overrideNameCheckBox
            // 
            resources.ApplyResources(this.overrideNameCheckBox, "overrideNameCheckBox");
            this.overrideNameCheckBox.Name = "overrideNameCheckBox";
            this.overrideNameCheckBox.UseVisualStyleBackColor = true;
            this.overrideNameCheckBox.CheckedChanged += new System.EventHandler(this.overrideNameCheckBox_CheckedChanged);
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Border.Class = "TextBoxBorder";
            this.nameTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.Name = "nameTextBox";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Name = "OKButton";
            this.OKButton.Click += new System.EventHandler(this.ok_Click);
            // 
            // RenameDrawingSheetForm
            // 
            this.AcceptButton = this.OKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "RenameDrawingSheetForm";
            this.Load += new System.EventHandler(this.RenameDrawingSheetForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion


        static void GetDrawingSheetNames(IDrawingSheet sheet, out string name, out bool hasStructureTreeName, out string structureTreeName)
        {
            // A null sheet yields no names. Otherwise the name is the sheet's Label, and the
            // override name is reported absent with an empty string.
            if (sheet == null)
            {
                name = null;
                hasStructureTreeName = false;
                structureTreeName = null;
                return;
            }
            name = sheet.Label;
            hasStructureTreeName = false;
            structureTreeName = string.Empty;
        }

        static void SetDrawingSheetNames(IDrawingSheet sheet, bool hasStructureTreeName, string structureTreeName)
        {
        }
	}
}
