/*
 * Export options panel with an options button and a check box for part manufacturing information,
 * both laid out from resources. SettingsChanged has the PropertyChangedEventHandler shape and asks
 * the parent dialog to refresh this control.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace OblaLio
{
    [ToolboxItem(false)]
    internal class PlmXmlExportOptionsControl : BaseFileDialogPanelControl
    {
        SaveFileDialogEx ParentDialog;
        /// <summary>
        /// Re-entry guard: SettingsChanged returns at once while this reads true.
        /// </summary>
        Flag inSettingsChanged;

        private System.ComponentModel.IContainer components;
        private Button optionsButton;
        private CheckBox exportPartManufacturingInformationCheckbox;

        public PlmXmlExportOptionsControl()
        {
            InitializeComponent();
        }


        private void SettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            if (inSettingsChanged)
                return;

            using (new SetFlag(inSettingsChanged, true, true))
            {
            }
#pragma warning disable 612
            // Hands this panel to ParentDialog.RefreshControls, so ParentDialog must be non-null
            // when the handler reaches this line.
            ParentDialog.RefreshControls(this);
#pragma warning restore 612
        }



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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlmXmlExportOptionsControl));
            this.optionsButton = new System.Windows.Forms.Button();
            this.exportPartManufacturingInformationCheckbox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // optionsButton
            // 
            resources.ApplyResources(this.optionsButton, "optionsButton");
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Tag = "shorttext";
            this.optionsButton.UseVisualStyleBackColor = true;
            // 
            // exportPartManufacturingInformationCheckbox
            // 
            resources.ApplyResources(this.exportPartManufacturingInformationCheckbox, "exportPartManufacturingInformationCheckbox");
            this.exportPartManufacturingInformationCheckbox.Name = "exportPartManufacturingInformationCheckbox";
            this.exportPartManufacturingInformationCheckbox.UseVisualStyleBackColor = true;
            // 
            // PlmXmlExportOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.exportPartManufacturingInformationCheckbox);
            this.Controls.Add(this.optionsButton);
            this.Name = "PlmXmlExportOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
