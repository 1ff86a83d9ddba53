namespace OblaLio
{
	partial class IgesFileOptionsControl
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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IgesFileOptionsControl));
			this.exportPanel = new DevComponents.DotNetBar.PanelEx();
			this.exportScBodyBox = new System.Windows.Forms.GroupBox();
			this.exportScBodyAsTrimmedSurfacesRadioButton = new Controls.SCRadioButton();
			this.exportScBodyAsBoundedSurfacesRadioButton = new Controls.SCRadioButton();
			this.exportScBodyAsMSBORadioButton = new Controls.SCRadioButton();
			this.exportUsingJAMAIgesSubsetCheckBox = new Controls.SCCheckBox();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.importMethodBox = new System.Windows.Forms.GroupBox();
			this.importFacesIndependentlyRadioButton = new Controls.SCRadioButton();
			this.useFacewiseConnectionsRadioButton = new Controls.SCRadioButton();
			this.exportScBodyBox.SuspendLayout();
			this.importMethodBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// exportPanel
			// 
			resources.ApplyResources(this.exportPanel, "exportPanel");
			this.exportPanel.CanvasColor = System.Drawing.SystemColors.Control;
			this.exportPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.exportPanel.Name = "exportPanel";
			this.exportPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.exportPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.exportPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.exportPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.exportPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
			this.exportPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.exportPanel.Style.GradientAngle = 90;
			// 
			// exportScBodyBox
			// 
			this.exportScBodyBox.Controls.Add(this.exportScBodyAsTrimmedSurfacesRadioButton);
			this.exportScBodyBox.Controls.Add(this.exportScBodyAsBoundedSurfacesRadioButton);
			this.exportScBodyBox.Controls.Add(this.exportScBodyAsMSBORadioButton);
			resources.ApplyResources(this.exportScBodyBox, "exportScBodyBox");
			this.exportScBodyBox.Name = "exportScBodyBox";
			this.exportScBodyBox.TabStop = false;
			// 
			// exportScBodyAsTrimmedSurfacesRadioButton
			// 
			resources.ApplyResources(this.exportScBodyAsTrimmedSurfacesRadioButton, "exportScBodyAsTrimmedSurfacesRadioButton");
			this.exportScBodyAsTrimmedSurfacesRadioButton.Name = "exportScBodyAsTrimmedSurfacesRadioButton";
			this.exportScBodyAsTrimmedSurfacesRadioButton.TabStop = true;
			this.exportScBodyAsTrimmedSurfacesRadioButton.UseVisualStyleBackColor = true;
			// 
			// exportScBodyAsBoundedSurfacesRadioButton
			// 
			resources.ApplyResources(this.exportScBodyAsBoundedSurfacesRadioButton, "exportScBodyAsBoundedSurfacesRadioButton");
			this.exportScBodyAsBoundedSurfacesRadioButton.Name = "exportScBodyAsBoundedSurfacesRadioButton";
			this.exportScBodyAsBoundedSurfacesRadioButton.TabStop = true;
			this.exportScBodyAsBoundedSurfacesRadioButton.UseVisualStyleBackColor = true;
			// 
			// exportScBodyAsMSBORadioButton
			// 
			resources.ApplyResources(this.exportScBodyAsMSBORadioButton, "exportScBodyAsMSBORadioButton");
			this.exportScBodyAsMSBORadioButton.Name = "exportScBodyAsMSBORadioButton";
			this.exportScBodyAsMSBORadioButton.TabStop = true;
			this.exportScBodyAsMSBORadioButton.UseVisualStyleBackColor = true;
			// 
			// exportUsingJAMAIgesSubsetCheckBox
			// 
			resources.ApplyResources(this.exportUsingJAMAIgesSubsetCheckBox, "exportUsingJAMAIgesSubsetCheckBox");
			this.exportUsingJAMAIgesSubsetCheckBox.Name = "exportUsingJAMAIgesSubsetCheckBox";
			this.exportUsingJAMAIgesSubsetCheckBox.UseVisualStyleBackColor = true;
			this.exportUsingJAMAIgesSubsetCheckBox.CheckedChanged += new System.EventHandler(this.exportUsingJAMAIgesSubsetCheckBox_CheckedChanged);
			// 
			// panelEx1
			// 
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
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
			this.importMethodBox.Controls.Add(this.importFacesIndependentlyRadioButton);
			this.importMethodBox.Controls.Add(this.useFacewiseConnectionsRadioButton);
			resources.ApplyResources(this.importMethodBox, "importMethodBox");
			this.importMethodBox.Name = "importMethodBox";
			this.importMethodBox.TabStop = false;
			// 
			// importFacesIndependentlyRadioButton
			// 
			resources.ApplyResources(this.importFacesIndependentlyRadioButton, "importFacesIndependentlyRadioButton");
			this.importFacesIndependentlyRadioButton.Name = "importFacesIndependentlyRadioButton";
			this.importFacesIndependentlyRadioButton.TabStop = true;
			this.importFacesIndependentlyRadioButton.UseVisualStyleBackColor = true;
			// 
			// useFacewiseConnectionsRadioButton
			// 
			resources.ApplyResources(this.useFacewiseConnectionsRadioButton, "useFacewiseConnectionsRadioButton");
			this.useFacewiseConnectionsRadioButton.Name = "useFacewiseConnectionsRadioButton";
			this.useFacewiseConnectionsRadioButton.TabStop = true;
			this.useFacewiseConnectionsRadioButton.UseVisualStyleBackColor = true;
			// 
			// IgesFileOptionsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.importMethodBox);
			this.Controls.Add(this.panelEx1);
			this.Controls.Add(this.exportUsingJAMAIgesSubsetCheckBox);
			this.Controls.Add(this.exportPanel);
			this.Controls.Add(this.exportScBodyBox);
			this.Name = "IgesFileOptionsControl";
			this.Controls.SetChildIndex(this.exportScBodyBox, 0);
			this.Controls.SetChildIndex(this.exportPanel, 0);
			this.Controls.SetChildIndex(this.exportUsingJAMAIgesSubsetCheckBox, 0);
			this.Controls.SetChildIndex(this.panelEx1, 0);
			this.Controls.SetChildIndex(this.importMethodBox, 0);
			this.exportScBodyBox.ResumeLayout(false);
			this.exportScBodyBox.PerformLayout();
			this.importMethodBox.ResumeLayout(false);
			this.importMethodBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private DevComponents.DotNetBar.PanelEx exportPanel;
		private System.Windows.Forms.GroupBox exportScBodyBox;
		private Controls.SCRadioButton exportScBodyAsMSBORadioButton;
		private Controls.SCRadioButton exportScBodyAsTrimmedSurfacesRadioButton;
		private Controls.SCRadioButton exportScBodyAsBoundedSurfacesRadioButton;
		private Controls.SCCheckBox exportUsingJAMAIgesSubsetCheckBox;
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private System.Windows.Forms.GroupBox importMethodBox;
		private Controls.SCRadioButton importFacesIndependentlyRadioButton;
		private Controls.SCRadioButton useFacewiseConnectionsRadioButton;
	}
}
