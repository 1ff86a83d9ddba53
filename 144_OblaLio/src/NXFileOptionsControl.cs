/*
 * Options panel for NX import showing a single check box under a styled header panel. The class
 * does not override SaveChanges, so saving is left entirely to the base panel.
 */
using System.Windows.Forms;
using OblaLio.Controls;

namespace OblaLio
{
    /// <summary>
    /// Summary description for NXFileOptionsControl.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    internal class NXFileOptionsControl : BaseFileOptionsPanel
    {
        public NXFileOptionsControl()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx importPanel;
        private SCCheckBox importPartManufacturingInformationCheckbox;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Resources keyed by name supply each control's text and layout. SetChildIndex is called
        /// last for the check box, so it sits at the front of the z-order, above the header panel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NXFileOptionsControl));
            this.importPanel = new DevComponents.DotNetBar.PanelEx();
            this.importPartManufacturingInformationCheckbox = new OblaLio.Controls.SCCheckBox();
            this.SuspendLayout();
            // 
            // importPanel
            // 
            resources.ApplyResources(this.importPanel, "importPanel");
            this.importPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.importPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.importPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.importPanel.Name = "importPanel";
            this.importPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.importPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.importPanel.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.importPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.importPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.importPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.importPanel.Style.GradientAngle = 90;
            // 
            // importPartManufacturingInformationCheckbox
            // 
            resources.ApplyResources(this.importPartManufacturingInformationCheckbox, "importPartManufacturingInformationCheckbox");
            this.importPartManufacturingInformationCheckbox.Name = "importPartManufacturingInformationCheckbox";
            this.importPartManufacturingInformationCheckbox.UseVisualStyleBackColor = true;
            // 
            // NXFileOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.importPartManufacturingInformationCheckbox);
            this.Controls.Add(this.importPanel);
            this.Name = "NXFileOptionsControl";
            this.Controls.SetChildIndex(this.importPanel, 0);
            this.Controls.SetChildIndex(this.importPartManufacturingInformationCheckbox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
