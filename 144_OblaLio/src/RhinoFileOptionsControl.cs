/*
 * Options panel for Rhino files. SaveChanges copies the chosen export version, the mesh import
 * option from three radio buttons and the merge-faces flag into the user settings, then defers to
 * the base panel. The radio handlers enable the merge-faces box only while the solid option is
 * selected.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Controls;
using OblaLio.Properties;

namespace OblaLio
{
    [ToolboxItem(false)]
    internal class RhinoFileOptionsControl : BaseFileOptionsPanel
    {
        public RhinoFileOptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Turns the version combo's text into the stored export version.
        /// </summary>
        private readonly RhinoVersionNameConverter nameConverter = new RhinoVersionNameConverter();

        public override bool SaveChanges()
        {
            // An item must be selected; with none, SelectedItem is null and ToString throws
            // NullReferenceException.
            nameConverter.SetRhinoExportVersionFromString(versionComboBox.SelectedItem.ToString());

            // If no radio button is checked, the stored mesh option is left as it was.
            if (importAsConnectedRadioButton.Checked)
            {
                UserSettings.Default.FileSettings.Rhino.MeshInputOption = RhinoMeshInputOptions.ConnectGraphics;
            }
            else if (importAsGraphicsRadioButton.Checked)
            {
                UserSettings.Default.FileSettings.Rhino.MeshInputOption = RhinoMeshInputOptions.Graphics;
            }
            else if (importAsSolidRadioButton.Checked)
            {
                UserSettings.Default.FileSettings.Rhino.MeshInputOption = RhinoMeshInputOptions.MergeFaces;
            }

            // Saved even while the box is disabled, so its last checked state is kept.
            UserSettings.Default.FileSettings.Rhino.MergeFaces = mergeFacesCheckBox.Checked;
            // The result is whatever the base panel's save returns.
            return base.SaveChanges();
        }

        /// <summary>
        /// CheckedChanged also fires on the button being unchecked; acting only when checked leaves
        /// the enable state to the newly chosen button.
        /// </summary>
        private void importAsConnectedRadioButton_CheckedChanged(object sender, EventArgs e)
        {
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

        #region Windows Form Designer generated code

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
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(RhinoFileOptionsControl));
            this.importPanel = new DevComponents.DotNetBar.PanelEx();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.convertImportCheckBox = new SCCheckBox();
            this.convertExportCheckBox = new SCCheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.versionComboBox = new System.Windows.Forms.ComboBox();
            this.importGroupBox = new System.Windows.Forms.GroupBox();
            this.importAsConnectedRadioButton = new SCRadioButton();
            this.importAsSolidRadioButton = new SCRadioButton();
            this.mergeFacesCheckBox = new SCCheckBox();
            this.importAsGraphicsRadioButton = new SCRadioButton();
            this.importGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // importPanel
            // 
            this.importPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.importPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            resources.ApplyResources(this.importPanel, "importPanel");
            this.importPanel.Name = "importPanel";
            this.importPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.importPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(227, 239, 255);
            this.importPanel.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.importPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.importPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.importPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.importPanel.Style.GradientAngle = 90;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(227, 239, 255);
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // convertImportCheckBox
            // 
            resources.ApplyResources(this.convertImportCheckBox, "convertImportCheckBox");
            this.convertImportCheckBox.Name = "convertImportCheckBox";
            this.convertImportCheckBox.UseVisualStyleBackColor = true;
            // 
            // convertExportCheckBox
            // 
            resources.ApplyResources(this.convertExportCheckBox, "convertExportCheckBox");
            this.convertExportCheckBox.Name = "convertExportCheckBox";
            this.convertExportCheckBox.UseVisualStyleBackColor = true;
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
            // importGroupBox
            // 
            this.importGroupBox.Controls.Add(this.importAsConnectedRadioButton);
            this.importGroupBox.Controls.Add(this.importAsSolidRadioButton);
            this.importGroupBox.Controls.Add(this.mergeFacesCheckBox);
            this.importGroupBox.Controls.Add(this.importAsGraphicsRadioButton);
            resources.ApplyResources(this.importGroupBox, "importGroupBox");
            this.importGroupBox.Name = "importGroupBox";
            this.importGroupBox.TabStop = false;
            // 
            // importAsConnectedRadioButton
            // 
            resources.ApplyResources(this.importAsConnectedRadioButton, "importAsConnectedRadioButton");
            this.importAsConnectedRadioButton.Name = "importAsConnectedRadioButton";
            this.importAsConnectedRadioButton.TabStop = true;
            this.importAsConnectedRadioButton.UseVisualStyleBackColor = true;
            this.importAsConnectedRadioButton.CheckedChanged += new System.EventHandler(this.importAsConnectedRadioButton_CheckedChanged);
            // 
            // importAsSolidRadioButton
            // 
            resources.ApplyResources(this.importAsSolidRadioButton, "importAsSolidRadioButton");
            this.importAsSolidRadioButton.Name = "importAsSolidRadioButton";
            this.importAsSolidRadioButton.TabStop = true;
            this.importAsSolidRadioButton.UseVisualStyleBackColor = true;
            this.importAsSolidRadioButton.CheckedChanged += new System.EventHandler(this.importAsSolidRadioButton_CheckedChanged);
            // 
            // mergeFacesCheckBox
            // 
            resources.ApplyResources(this.mergeFacesCheckBox, "mergeFacesCheckBox");
            this.mergeFacesCheckBox.Name = "mergeFacesCheckBox";
            this.mergeFacesCheckBox.UseVisualStyleBackColor = true;
            // 
            // importAsGraphicsRadioButton
            // 
            resources.ApplyResources(this.importAsGraphicsRadioButton, "importAsGraphicsRadioButton");
            this.importAsGraphicsRadioButton.Name = "importAsGraphicsRadioButton";
            this.importAsGraphicsRadioButton.TabStop = true;
            this.importAsGraphicsRadioButton.UseVisualStyleBackColor = true;
            this.importAsGraphicsRadioButton.CheckedChanged += new System.EventHandler(this.importAsGraphicsRadioButton_CheckedChanged);
            // 
            // RhinoFileOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.importGroupBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.versionComboBox);
            this.Controls.Add(this.convertExportCheckBox);
            this.Controls.Add(this.convertImportCheckBox);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.importPanel);
            this.Name = "RhinoFileOptionsControl";
            this.Controls.SetChildIndex(this.importPanel, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.convertImportCheckBox, 0);
            this.Controls.SetChildIndex(this.convertExportCheckBox, 0);
            this.Controls.SetChildIndex(this.versionComboBox, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.importGroupBox, 0);
            this.importGroupBox.ResumeLayout(false);
            this.importGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private PanelEx importPanel;
        private PanelEx panelEx1;
        private SCCheckBox convertImportCheckBox;
        private SCCheckBox convertExportCheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox versionComboBox;
        private System.Windows.Forms.GroupBox importGroupBox;
        private SCRadioButton importAsConnectedRadioButton;
        private SCRadioButton importAsSolidRadioButton;
        private SCCheckBox mergeFacesCheckBox;
        private SCRadioButton importAsGraphicsRadioButton;
        #endregion
    }
}
