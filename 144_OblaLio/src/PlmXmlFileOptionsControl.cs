/*
 * Options page for PLM XML files whose two check boxes are bound at load time to the ExportPmiData
 * and ImportPmiData properties of UserSettings.Default.FileSettings.PlmXml, so edits reach the
 * settings object through data binding rather than through SaveChanges. The page marks itself as
 * FileTypes.plmXml once its controls are built.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using Color = System.Drawing.Color;
using Object = System.Object;

using System.Security.Cryptography;
using ScreenGuid = System.String;

namespace OblaLio
{
    [ToolboxItem(false)]
    internal class PlmXmlFileOptionsControl : BaseFileOptionsPanel
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx exportPanel;
        private Controls.SCCheckBox importPartManufacturingInformationCheckbox;
        private Controls.SCCheckBox exportPartManufacturingInformationCheckbox;

        public PlmXmlFileOptionsControl()
        {
            InitializeComponent();

            FileType = FileTypes.plmXml;
            var test = this.DesignMode;
        }

        /// <summary>
        /// Returns early in the designer, so no binding to the user settings is made on the design
        /// surface.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (DesignMode)
            {
                return;
            }

            this.exportPartManufacturingInformationCheckbox.DataBindings.Add("Checked", UserSettings.Default.FileSettings.PlmXml, "ExportPmiData");
            this.importPartManufacturingInformationCheckbox.DataBindings.Add("Checked", UserSettings.Default.FileSettings.PlmXml, "ImportPmiData");

            UpdateControlsTextForOEM(null);
            DisableControlsIfNecessary();
        }

        /// <summary>
        /// Adds nothing to the base save; the check box values travel to the settings through the
        /// bindings added in OnLoad.
        /// </summary>
        public override bool SaveChanges()
        {
            return base.SaveChanges();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlmXmlFileOptionsControl));
            this.exportPanel = new DevComponents.DotNetBar.PanelEx();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.importPartManufacturingInformationCheckbox = new OblaLio.Controls.SCCheckBox();
            this.exportPartManufacturingInformationCheckbox = new OblaLio.Controls.SCCheckBox();
            this.SuspendLayout();
            // exportPanel
            resources.ApplyResources(this.exportPanel, "exportPanel");
            this.exportPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.exportPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.exportPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.exportPanel.Name = "exportPanel";
            this.exportPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.exportPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.exportPanel.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.exportPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.exportPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.exportPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.GalleryItemHoverText;
            this.exportPanel.Style.GradientAngle = 90;
            // panelEx1
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.GalleryItemHoverText;
            this.panelEx1.Style.GradientAngle = 90;
            // importPartManufacturingInformationCheckbox
            resources.ApplyResources(this.importPartManufacturingInformationCheckbox, "importPartManufacturingInformationCheckbox");
            this.importPartManufacturingInformationCheckbox.Name = "importPartManufacturingInformationCheckbox";
            this.importPartManufacturingInformationCheckbox.UseVisualStyleBackColor = true;
            // exportPartManufacturingInformationCheckbox
            resources.ApplyResources(this.exportPartManufacturingInformationCheckbox, "exportPartManufacturingInformationCheckbox");
            this.exportPartManufacturingInformationCheckbox.Name = "exportPartManufacturingInformationCheckbox";
            this.exportPartManufacturingInformationCheckbox.UseVisualStyleBackColor = true;
            // PlmXmlFileOptionsControl
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.exportPartManufacturingInformationCheckbox);
            this.Controls.Add(this.importPartManufacturingInformationCheckbox);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.exportPanel);
            this.Name = "PlmXmlFileOptionsControl";
            this.Controls.SetChildIndex(this.exportPanel, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.importPartManufacturingInformationCheckbox, 0);
            this.Controls.SetChildIndex(this.exportPartManufacturingInformationCheckbox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
