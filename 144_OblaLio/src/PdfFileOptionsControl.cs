/*
 * Options page for PDF import and export files. Its own SaveChanges stores only the U3D import
 * mode and the merge-faces flag in user settings before handing over to the base class. The three
 * import radio buttons decide whether merge faces can be edited.
 */
using OblaLio.AddIns;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace OblaLio
{
	[ToolboxItem(false)]
	internal class PdfFileOptionsControl : BaseFileOptionsPanel
	{
		public PdfFileOptionsControl()
		{
			InitializeComponent();
		}

		private IContainer components;

		private DevComponents.DotNetBar.PanelEx exportPanel;

		private ToolTip toolTip1;

		private DevComponents.DotNetBar.PanelEx panelEx1;

		private Label shadedQualityLabel;

		private DevComponents.Editors.IntegerInput dpiIntegerInput;

		private Controls.SCCheckBox importPartManufacturingInformationCheckbox;

		private Controls.SCCheckBox overlayVectorEdgesCheckBox;

		private GroupBox importGroupBox;

		private Controls.SCRadioButton importAsConnectedRadioButton;

		private Controls.SCRadioButton importAsSolidRadioButton;

		private Controls.SCCheckBox mergeFacesCheckBox;

		private Controls.SCRadioButton importAsGraphicsRadioButton;

		private DevComponents.DotNetBar.PanelEx panelEx2;

		private Controls.SCCheckBox exportPartManufacturingInformationCheckbox;

		public override bool SaveChanges()
		{
			// If no radio button is checked, the stored U3DInputOption keeps its previous value.
			if (importAsConnectedRadioButton.Checked)
			{
				UserSettings.Default.FileSettings.Pdf.U3DInputOption = PdfU3DInputOptions.Connected;
			}
			else if (importAsGraphicsRadioButton.Checked)
			{
				UserSettings.Default.FileSettings.Pdf.U3DInputOption = PdfU3DInputOptions.Graphics;
			}
			else if (importAsSolidRadioButton.Checked)
			{
				UserSettings.Default.FileSettings.Pdf.U3DInputOption = PdfU3DInputOptions.Solid;
			}
			// Saved even while the checkbox is disabled, so a value set under Solid import is kept
			// after switching modes.
			UserSettings.Default.FileSettings.Pdf.MergeFaces = mergeFacesCheckBox.Checked;
			return base.SaveChanges();
		}

		private void importAsConnectedRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// Each handler acts only when its own button becomes checked, since the button losing
			// its check raises the same event; merge faces stays editable only under Solid import.
			if (importAsConnectedRadioButton.Checked)
			{
				mergeFacesCheckBox.Enabled = false;
			}
		}

		private void importAsGraphicsRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (importAsGraphicsRadioButton.Checked)
			{
				mergeFacesCheckBox.Enabled = false;
			}
		}

		private void importAsSolidRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (importAsSolidRadioButton.Checked)
			{
				mergeFacesCheckBox.Enabled = true;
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PdfFileOptionsControl));
			this.exportPanel = new DevComponents.DotNetBar.PanelEx();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.shadedQualityLabel = new System.Windows.Forms.Label();
			this.dpiIntegerInput = new DevComponents.Editors.IntegerInput();
			this.importPartManufacturingInformationCheckbox = new OblaLio.Controls.SCCheckBox();
			this.overlayVectorEdgesCheckBox = new OblaLio.Controls.SCCheckBox();
			this.importGroupBox = new System.Windows.Forms.GroupBox();
			this.importAsConnectedRadioButton = new OblaLio.Controls.SCRadioButton();
			this.importAsSolidRadioButton = new OblaLio.Controls.SCRadioButton();
			this.mergeFacesCheckBox = new OblaLio.Controls.SCCheckBox();
			this.importAsGraphicsRadioButton = new OblaLio.Controls.SCRadioButton();
			this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
			this.exportPartManufacturingInformationCheckbox = new OblaLio.Controls.SCCheckBox();
			((System.ComponentModel.ISupportInitialize)(this.dpiIntegerInput)).BeginInit();
			this.importGroupBox.SuspendLayout();
			base.SuspendLayout();
			resources.ApplyResources(this.exportPanel, "exportPanel");
			this.exportPanel.CanvasColor = System.Drawing.SystemColors.Control;
			this.exportPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.exportPanel.Name = "exportPanel";
			this.exportPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.exportPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(227, 239, 255);
			this.exportPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.exportPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.exportPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
			this.exportPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.exportPanel.Style.GradientAngle = 90;
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(227, 239, 255);
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			resources.ApplyResources(this.shadedQualityLabel, "shadedQualityLabel");
			this.shadedQualityLabel.Name = "shadedQualityLabel";
			this.dpiIntegerInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.dpiIntegerInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.dpiIntegerInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.dpiIntegerInput.Increment = 50;
			resources.ApplyResources(this.dpiIntegerInput, "dpiIntegerInput");
			this.dpiIntegerInput.MaxValue = 2400;
			this.dpiIntegerInput.MinValue = 50;
			this.dpiIntegerInput.Name = "dpiIntegerInput";
			this.dpiIntegerInput.ShowUpDown = true;
			this.dpiIntegerInput.Value = 50;
			resources.ApplyResources(this.importPartManufacturingInformationCheckbox, "importPartManufacturingInformationCheckbox");
			this.importPartManufacturingInformationCheckbox.Name = "importPartManufacturingInformationCheckbox";
			this.importPartManufacturingInformationCheckbox.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.overlayVectorEdgesCheckBox, "overlayVectorEdgesCheckBox");
			this.overlayVectorEdgesCheckBox.Name = "overlayVectorEdgesCheckBox";
			this.overlayVectorEdgesCheckBox.UseVisualStyleBackColor = true;
			this.importGroupBox.Controls.Add(this.importAsConnectedRadioButton);
			this.importGroupBox.Controls.Add(this.importAsSolidRadioButton);
			this.importGroupBox.Controls.Add(this.mergeFacesCheckBox);
			this.importGroupBox.Controls.Add(this.importAsGraphicsRadioButton);
			resources.ApplyResources(this.importGroupBox, "importGroupBox");
			this.importGroupBox.Name = "importGroupBox";
			this.importGroupBox.TabStop = false;
			resources.ApplyResources(this.importAsConnectedRadioButton, "importAsConnectedRadioButton");
			this.importAsConnectedRadioButton.Name = "importAsConnectedRadioButton";
			this.importAsConnectedRadioButton.TabStop = true;
			this.importAsConnectedRadioButton.UseVisualStyleBackColor = true;
			this.importAsConnectedRadioButton.CheckedChanged += new System.EventHandler(importAsConnectedRadioButton_CheckedChanged);
			resources.ApplyResources(this.importAsSolidRadioButton, "importAsSolidRadioButton");
			this.importAsSolidRadioButton.Name = "importAsSolidRadioButton";
			this.importAsSolidRadioButton.TabStop = true;
			this.importAsSolidRadioButton.UseVisualStyleBackColor = true;
			this.importAsSolidRadioButton.CheckedChanged += new System.EventHandler(importAsSolidRadioButton_CheckedChanged);
			resources.ApplyResources(this.mergeFacesCheckBox, "mergeFacesCheckBox");
			this.mergeFacesCheckBox.Name = "mergeFacesCheckBox";
			this.mergeFacesCheckBox.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.importAsGraphicsRadioButton, "importAsGraphicsRadioButton");
			this.importAsGraphicsRadioButton.Name = "importAsGraphicsRadioButton";
			this.importAsGraphicsRadioButton.TabStop = true;
			this.importAsGraphicsRadioButton.UseVisualStyleBackColor = true;
			this.importAsGraphicsRadioButton.CheckedChanged += new System.EventHandler(importAsGraphicsRadioButton_CheckedChanged);
			resources.ApplyResources(this.panelEx2, "panelEx2");
			this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelEx2.Name = "panelEx2";
			this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(227, 239, 255);
			this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
			this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx2.Style.GradientAngle = 90;
			resources.ApplyResources(this.exportPartManufacturingInformationCheckbox, "exportPartManufacturingInformationCheckbox");
			this.exportPartManufacturingInformationCheckbox.Name = "exportPartManufacturingInformationCheckbox";
			this.exportPartManufacturingInformationCheckbox.UseVisualStyleBackColor = true;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.exportPartManufacturingInformationCheckbox);
			base.Controls.Add(this.importGroupBox);
			base.Controls.Add(this.overlayVectorEdgesCheckBox);
			base.Controls.Add(this.importPartManufacturingInformationCheckbox);
			base.Controls.Add(this.dpiIntegerInput);
			base.Controls.Add(this.shadedQualityLabel);
			base.Controls.Add(this.panelEx1);
			base.Controls.Add(this.panelEx2);
			base.Controls.Add(this.exportPanel);
			base.Name = "PdfFileOptionsControl";
			base.Controls.SetChildIndex(this.exportPanel, 0);
			base.Controls.SetChildIndex(this.panelEx2, 0);
			base.Controls.SetChildIndex(this.panelEx1, 0);
			base.Controls.SetChildIndex(this.shadedQualityLabel, 0);
			base.Controls.SetChildIndex(this.dpiIntegerInput, 0);
			base.Controls.SetChildIndex(this.importPartManufacturingInformationCheckbox, 0);
			base.Controls.SetChildIndex(this.overlayVectorEdgesCheckBox, 0);
			base.Controls.SetChildIndex(this.importGroupBox, 0);
			base.Controls.SetChildIndex(this.exportPartManufacturingInformationCheckbox, 0);
			((System.ComponentModel.ISupportInitialize)(this.dpiIntegerInput)).EndInit();
			this.importGroupBox.ResumeLayout(false);
			this.importGroupBox.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
