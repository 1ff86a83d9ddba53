namespace OblaLio
{
    partial class ShortcutKeyControl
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShortcutKeyControl));
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label4;
            this.lblWarning = new System.Windows.Forms.Label();
            this.lblUsedBy = new System.Windows.Forms.Label();
            this.txtNew = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // lblWarning
            // 
            resources.ApplyResources(this.lblWarning, "lblWarning");
            this.lblWarning.Name = "lblWarning";
            // 
            // lblUsedBy
            // 
            resources.ApplyResources(this.lblUsedBy, "lblUsedBy");
            this.lblUsedBy.AutoEllipsis = true;
            this.lblUsedBy.Name = "lblUsedBy";
            // 
            // txtNew
            // 
            this.txtNew.AcceptsReturn = true;
            this.txtNew.AcceptsTab = true;
            resources.ApplyResources(this.txtNew, "txtNew");
            this.txtNew.Name = "txtNew";
            this.txtNew.TextChanged += new System.EventHandler(this.txtNew_TextChanged);
            this.txtNew.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNew_KeyDown);
            this.txtNew.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNew_KeyPress);
            this.txtNew.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNew_KeyUp);
            // 
            // ShortcutKeyControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.lblUsedBy);
            this.Controls.Add(label5);
            this.Controls.Add(label4);
            this.Controls.Add(this.txtNew);
            this.MinimumSize = new System.Drawing.Size(280, 90);
            this.Name = "ShortcutKeyControl";
            this.Load += new System.EventHandler(this.ShortcutKeyControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblUsedBy;
        private System.Windows.Forms.TextBox txtNew;
        private System.Windows.Forms.Label lblWarning;
    }
}
