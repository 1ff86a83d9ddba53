namespace OblaLio
{
	partial class SketchUpFileOptionsControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SketchUpFileOptionsControl));
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.importMethodBox = new System.Windows.Forms.GroupBox();
			this.importSimplifyToSurfacesCheckBox = new Controls.SCCheckBox();
			this.importAsMeshRadioButton = new Controls.SCRadioButton();
			this.importAsSolidRadioButton = new Controls.SCRadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.versionComboBox = new System.Windows.Forms.ComboBox();
			this.exportPanel = new DevComponents.DotNetBar.PanelEx();
			this.importMethodBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			// 
			// importMethodBox
			// 
			this.importMethodBox.Controls.Add(this.importSimplifyToSurfacesCheckBox);
			this.importMethodBox.Controls.Add(this.importAsMeshRadioButton);
			this.importMethodBox.Controls.Add(this.importAsSolidRadioButton);
			resources.ApplyResources(this.importMethodBox, "importMethodBox");
			this.importMethodBox.Name = "importMethodBox";
			this.importMethodBox.TabStop = false;
			// 
			// importSimplifyToSurfacesCheckBox
			// 
			resources.ApplyResources(this.importSimplifyToSurfacesCheckBox, "importSimplifyToSurfacesCheckBox");
			this.importSimplifyToSurfacesCheckBox.Name = "importSimplifyToSurfacesCheckBox";
			this.importSimplifyToSurfacesCheckBox.UseVisualStyleBackColor = true;
			// 
			// importAsMeshRadioButton
			// 
			resources.ApplyResources(this.importAsMeshRadioButton, "importAsMeshRadioButton");
			this.importAsMeshRadioButton.Name = "importAsMeshRadioButton";
			this.importAsMeshRadioButton.TabStop = true;
			this.importAsMeshRadioButton.UseVisualStyleBackColor = true;
			// 
			// importAsSolidRadioButton
			// 
			resources.ApplyResources(this.importAsSolidRadioButton, "importAsSolidRadioButton");
			this.importAsSolidRadioButton.Name = "importAsSolidRadioButton";
			this.importAsSolidRadioButton.TabStop = true;
			this.importAsSolidRadioButton.UseVisualStyleBackColor = true;
			this.importAsSolidRadioButton.CheckedChanged += new System.EventHandler(this.importAsSolidRadioButton_CheckedChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// versionComboBox
			// 
			this.versionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.versionComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.versionComboBox, "versionComboBox");
			this.versionComboBox.Name = "versionComboBox";
			// 
			// exportPanel
			// 
			resources.ApplyResources(this.exportPanel, "exportPanel");
			this.exportPanel.CanvasColor = System.Drawing.SystemColors.Control;
			this.exportPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.exportPanel.DisabledBackColor = System.Drawing.Color.Empty;
			this.exportPanel.Name = "exportPanel";
			this.exportPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.exportPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.exportPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.exportPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.exportPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
			this.exportPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.exportPanel.Style.GradientAngle = 90;
			// 
			// SketchUpFileOptionsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.versionComboBox);
			this.Controls.Add(this.exportPanel);
			this.Controls.Add(this.importMethodBox);
			this.Controls.Add(this.panelEx1);
			this.Name = "SketchUpFileOptionsControl";
			this.Controls.SetChildIndex(this.panelEx1, 0);
			this.Controls.SetChildIndex(this.importMethodBox, 0);
			this.Controls.SetChildIndex(this.exportPanel, 0);
			this.Controls.SetChildIndex(this.versionComboBox, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.importMethodBox.ResumeLayout(false);
			this.importMethodBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private DevComponents.DotNetBar.PanelEx panelEx1;
		private System.Windows.Forms.GroupBox importMethodBox;
		private Controls.SCRadioButton importAsMeshRadioButton;
		private Controls.SCRadioButton importAsSolidRadioButton;
		private Controls.SCCheckBox importSimplifyToSurfacesCheckBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox versionComboBox;
		private DevComponents.DotNetBar.PanelEx exportPanel;
	}
}
