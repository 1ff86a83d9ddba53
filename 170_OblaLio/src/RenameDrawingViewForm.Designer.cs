namespace OblaLio {
	partial class RenameDrawingViewForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox showPrefixCheckBox;
		private DevComponents.DotNetBar.Controls.TextBoxX overrideNameTextBox;
		private System.Windows.Forms.CheckBox overrideNameCheckBox;
		private System.Windows.Forms.Label label29;
		private DevComponents.DotNetBar.Controls.TextBoxX nameTextBox;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button OKButton;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenameDrawingViewForm));
			this.panel1 = new System.Windows.Forms.Panel();
			this.showPrefixCheckBox = new System.Windows.Forms.CheckBox();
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
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.showPrefixCheckBox);
			this.panel1.Controls.Add(this.overrideNameTextBox);
			this.panel1.Controls.Add(this.overrideNameCheckBox);
			this.panel1.Controls.Add(this.label29);
			this.panel1.Controls.Add(this.nameTextBox);
			this.panel1.Controls.Add(this.cancelButton);
			this.panel1.Controls.Add(this.OKButton);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// showPrefixCheckBox
			// 
			resources.ApplyResources(this.showPrefixCheckBox, "showPrefixCheckBox");
			this.showPrefixCheckBox.Name = "showPrefixCheckBox";
			this.showPrefixCheckBox.UseVisualStyleBackColor = true;
			this.showPrefixCheckBox.CheckedChanged += new System.EventHandler(this.showPrefixCheckBox_CheckedChanged);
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
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			// 
			// OKButton
			// 
			resources.ApplyResources(this.OKButton, "OKButton");
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Name = "OKButton";
			this.OKButton.Click += new System.EventHandler(this.ok_Click);
			// 
			// RenameDrawingViewForm
			// 
			this.AcceptButton = this.OKButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "RenameDrawingViewForm";
			this.Load += new System.EventHandler(this.RenameDrawingViewForm_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
