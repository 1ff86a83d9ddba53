/*
 * Options panel for the Icemcfd output format, in which two radio buttons pick one file per
 * component or one file per design. SaveChanges writes the chosen option into
 * UserSettings.Default.FileSettings.Icemcfd and then defers to the base panel's save for the
 * result.
 */
using System.Windows.Forms;
using OblaLio.Controls;

namespace OblaLio
{
    /// <summary>
    /// Summary description for IcemcfdFileOptionsControl.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    internal class IcemcfdFileOptionsControl : BaseFileOptionsPanel
    {
        public IcemcfdFileOptionsControl()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevComponents.DotNetBar.PanelEx exportPanel;
        private SCRadioButton filePerComponentRadioButton;
        private SCRadioButton filePerDesignRadioButton;

        #region public overrides

        public override bool SaveChanges()
        {
            IcemcfdFileSettings file = UserSettings.Default.FileSettings.Icemcfd;

            // If neither button is checked, the stored OutputOption is left unchanged.
            if (this.filePerComponentRadioButton.Checked)
            {
                file.OutputOption = IcemcfdOutputOption.FilePerComponent;
            }
            else if (this.filePerDesignRadioButton.Checked)
            {
                file.OutputOption = IcemcfdOutputOption.FilePerDesign;
            }

            // The base panel's save decides the result returned to the caller.
            return base.SaveChanges();
        }

        #endregion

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
        /// Layout comes from resources keyed by each control's name. The two SetChildIndex calls
        /// bring the header panel to the front of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IcemcfdFileOptionsControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.filePerComponentRadioButton = new OblaLio.Controls.SCRadioButton();
            this.filePerDesignRadioButton = new OblaLio.Controls.SCRadioButton();
            this.exportPanel = new DevComponents.DotNetBar.PanelEx();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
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
            this.exportPanel.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.exportPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.exportPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.exportPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.exportPanel.Style.GradientAngle = 90;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.filePerComponentRadioButton);
            this.groupBox1.Controls.Add(this.filePerDesignRadioButton);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // filePerComponentRadioButton
            // 
            resources.ApplyResources(this.filePerComponentRadioButton, "filePerComponentRadioButton");
            this.filePerComponentRadioButton.Name = "filePerComponentRadioButton";
            this.filePerComponentRadioButton.TabStop = true;
            this.filePerComponentRadioButton.UseVisualStyleBackColor = true;
            // 
            // filePerDesignRadioButton
            // 
            resources.ApplyResources(this.filePerDesignRadioButton, "filePerDesignRadioButton");
            this.filePerDesignRadioButton.Name = "filePerDesignRadioButton";
            this.filePerDesignRadioButton.TabStop = true;
            this.filePerDesignRadioButton.UseVisualStyleBackColor = true;
            // 
            // IcemcfdFileOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.exportPanel);
            this.Controls.Add(this.groupBox1);
            this.Name = "IcemcfdFileOptionsControl";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.exportPanel, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
