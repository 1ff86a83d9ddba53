/*
 * Builds an export options panel for a file dialog. The designer method lays out a panel that
 * holds one options button. The constructor then calls the inherited AddFilters with the given
 * file type, and binds the button to the "ShowFileOptions" UI command.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using OblaLio.Api.V19;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio{
    /// <summary>
    /// User Control for generic export options.
    /// </summary>
    [ToolboxItem(false)]
    internal class ExportOptionsControl : BaseFileDialogPanelControl{
        private System.ComponentModel.IContainer components;
        
        public ExportOptionsControl(FileTypes type) {
            InitializeComponent();
            AddFilters(type);
            // This must come after InitializeComponent, because optionsButton is only created
            // there and would still be null before it.
            UICommandManager.Instance.SetUICommand(optionsButton, "ShowFileOptions");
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
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExportOptionsControl));
            this.panel1 = new System.Windows.Forms.Panel();
            this.optionsButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.optionsButton);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // optionsButton
            // 
            resources.ApplyResources(this.optionsButton, "optionsButton");
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Tag = "shorttext";
            this.optionsButton.UseVisualStyleBackColor = true;
            // 
            // ExportOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "ExportOptionsControl";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.Panel panel1;
        private Button optionsButton;
        #endregion
    }
}
