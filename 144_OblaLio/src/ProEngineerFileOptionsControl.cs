/*
 * A designer-built options panel holding a styled header strip and two checkboxes. Their text and
 * layout come from the resource file through ApplyResources, and nothing here reads the checkbox
 * states.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Controls;

namespace OblaLio
{
    [ToolboxItem(false)]
    internal class ProEngineerFileOptionsControl : BaseFileOptionsPanel
    {
        public ProEngineerFileOptionsControl()
        {
            InitializeComponent();
        }

        private IContainer components;
        private PanelEx importPanel;
        private SCCheckBox importQuiltsCheckBox;
        private SCCheckBox importPartManufacturingInformationCheckbox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex(..., 0) moves that control to the front. The final z-order is
        /// therefore the manufacturing checkbox, then the quilts checkbox, then the header panel at
        /// the back.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProEngineerFileOptionsControl));
            importPanel = new PanelEx();
            importQuiltsCheckBox = new SCCheckBox();
            importPartManufacturingInformationCheckbox = new SCCheckBox();
            SuspendLayout();
            resources.ApplyResources(importPanel, "importPanel");
            importPanel.CanvasColor = SystemColors.Control;
            importPanel.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            importPanel.DisabledBackColor = Color.Empty;
            importPanel.Name = "importPanel";
            importPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            importPanel.Style.BackColor2.Color = Color.FromArgb(227, 239, 255);
            importPanel.Style.Border = eBorderType.SingleLine;
            importPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            importPanel.Style.BorderSide = eBorderSide.Bottom;
            importPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            importPanel.Style.GradientAngle = 90;
            resources.ApplyResources(importQuiltsCheckBox, "importQuiltsCheckBox");
            importQuiltsCheckBox.Name = "importQuiltsCheckBox";
            importQuiltsCheckBox.UseVisualStyleBackColor = true;
            resources.ApplyResources(importPartManufacturingInformationCheckbox, "importPartManufacturingInformationCheckbox");
            importPartManufacturingInformationCheckbox.Name = "importPartManufacturingInformationCheckbox";
            importPartManufacturingInformationCheckbox.UseVisualStyleBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(importPartManufacturingInformationCheckbox);
            Controls.Add(importQuiltsCheckBox);
            Controls.Add(importPanel);
            Name = "ProEngineerFileOptionsControl";
            Controls.SetChildIndex(importPanel, 0);
            Controls.SetChildIndex(importQuiltsCheckBox, 0);
            Controls.SetChildIndex(importPartManufacturingInformationCheckbox, 0);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
