using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    [ToolboxItem(false)]
    public partial class BomTemplateControl : BaseFileDialogPanelControl
    {
        SaveFileDialogEx ParentDialog;
        bool setAsDefault;

        public bool SetAsDefault
        {
            get { return setAsDefault; }
            set { setAsDefault = value; }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BomTemplateControl));
            this.defaultBomTemplateCheckbox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // defaultBomTemplateCheckbox
            // 
            resources.ApplyResources(this.defaultBomTemplateCheckbox, "defaultBomTemplateCheckbox");
            this.defaultBomTemplateCheckbox.Name = "defaultBomTemplateCheckbox";
            this.defaultBomTemplateCheckbox.UseVisualStyleBackColor = true;
            // 
            // BomTemplateControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.defaultBomTemplateCheckbox);
            this.Name = "BomTemplateControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox defaultBomTemplateCheckbox;
    }
}
