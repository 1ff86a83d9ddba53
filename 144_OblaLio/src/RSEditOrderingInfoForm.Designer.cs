namespace OblaLio
{
    partial class RSEditOrderingInfoForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RSEditOrderingInfoForm));
            this.aboutLabel = new System.Windows.Forms.Label();
            this.aboutLinkLabel = new System.Windows.Forms.LinkLabel();
            this.configureLabel = new System.Windows.Forms.Label();
            this.rsPartNumberLabel = new System.Windows.Forms.Label();
            this.rsPartNumberTextBox = new System.Windows.Forms.TextBox();
            this.alliedPartNumberLabel = new System.Windows.Forms.Label();
            this.alliedPartNumberTextBox = new System.Windows.Forms.TextBox();
            this.searchRsButton = new System.Windows.Forms.Button();
            this.searchAlliedButton = new System.Windows.Forms.Button();
            this.mpnTextBox = new System.Windows.Forms.TextBox();
            this.mpnLabel = new System.Windows.Forms.Label();
            this.manufacturerTextBox = new System.Windows.Forms.TextBox();
            this.manufacturerLabel = new System.Windows.Forms.Label();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.otherPartNumTextBox = new System.Windows.Forms.TextBox();
            this.otherPartNumberLabel = new System.Windows.Forms.Label();
            this.saveButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.rsPartNumberHelp = new System.Windows.Forms.PictureBox();
            this.alliedPartNumberHelp = new System.Windows.Forms.PictureBox();
            this.otherPartNumberHelp = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.rsPartNumberHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alliedPartNumberHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.otherPartNumberHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // aboutLabel
            // 
            resources.ApplyResources(this.aboutLabel, "aboutLabel");
            this.aboutLabel.Name = "aboutLabel";
            // 
            // aboutLinkLabel
            // 
            resources.ApplyResources(this.aboutLinkLabel, "aboutLinkLabel");
            this.aboutLinkLabel.Name = "aboutLinkLabel";
            this.aboutLinkLabel.TabStop = true;
            this.aboutLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.aboutLinkLabel_LinkClicked);
            // 
            // configureLabel
            // 
            resources.ApplyResources(this.configureLabel, "configureLabel");
            this.configureLabel.Name = "configureLabel";
            // 
            // rsPartNumberLabel
            // 
            resources.ApplyResources(this.rsPartNumberLabel, "rsPartNumberLabel");
            this.rsPartNumberLabel.Name = "rsPartNumberLabel";
            // 
            // rsPartNumberTextBox
            // 
            resources.ApplyResources(this.rsPartNumberTextBox, "rsPartNumberTextBox");
            this.rsPartNumberTextBox.Name = "rsPartNumberTextBox";
            this.rsPartNumberTextBox.TextChanged += new System.EventHandler(this.rsPartNumberTextBox_TextChanged);
            this.rsPartNumberTextBox.Enter += new System.EventHandler(this.rsPartNumberTextBox_Enter);
            this.rsPartNumberTextBox.Leave += new System.EventHandler(this.rsPartNumberTextBox_Leave);
            // 
            // alliedPartNumberLabel
            // 
            resources.ApplyResources(this.alliedPartNumberLabel, "alliedPartNumberLabel");
            this.alliedPartNumberLabel.Name = "alliedPartNumberLabel";
            // 
            // alliedPartNumberTextBox
            // 
            resources.ApplyResources(this.alliedPartNumberTextBox, "alliedPartNumberTextBox");
            this.alliedPartNumberTextBox.Name = "alliedPartNumberTextBox";
            this.alliedPartNumberTextBox.TextChanged += new System.EventHandler(this.alliedPartNumberTextBox_TextChanged);
            this.alliedPartNumberTextBox.Enter += new System.EventHandler(this.alliedPartNumberTextBox_Enter);
            this.alliedPartNumberTextBox.Leave += new System.EventHandler(this.alliedPartNumberTextBox_Leave);
            // 
            // searchRsButton
            // 
            resources.ApplyResources(this.searchRsButton, "searchRsButton");
            this.searchRsButton.Name = "searchRsButton";
            this.searchRsButton.UseVisualStyleBackColor = true;
            this.searchRsButton.Click += new System.EventHandler(this.searchRsButton_Click);
            // 
            // searchAlliedButton
            // 
            resources.ApplyResources(this.searchAlliedButton, "searchAlliedButton");
            this.searchAlliedButton.Name = "searchAlliedButton";
            this.searchAlliedButton.UseVisualStyleBackColor = true;
            this.searchAlliedButton.Click += new System.EventHandler(this.searchAlliedButton_Click);
            // 
            // mpnTextBox
            // 
            resources.ApplyResources(this.mpnTextBox, "mpnTextBox");
            this.mpnTextBox.Name = "mpnTextBox";
            // 
            // mpnLabel
            // 
            resources.ApplyResources(this.mpnLabel, "mpnLabel");
            this.mpnLabel.Name = "mpnLabel";
            // 
            // manufacturerTextBox
            // 
            resources.ApplyResources(this.manufacturerTextBox, "manufacturerTextBox");
            this.manufacturerTextBox.Name = "manufacturerTextBox";
            // 
            // manufacturerLabel
            // 
            resources.ApplyResources(this.manufacturerLabel, "manufacturerLabel");
            this.manufacturerLabel.Name = "manufacturerLabel";
            // 
            // descriptionTextBox
            // 
            resources.ApplyResources(this.descriptionTextBox, "descriptionTextBox");
            this.descriptionTextBox.Name = "descriptionTextBox";
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.descriptionLabel.Name = "descriptionLabel";
            // 
            // otherPartNumTextBox
            // 
            resources.ApplyResources(this.otherPartNumTextBox, "otherPartNumTextBox");
            this.otherPartNumTextBox.Name = "otherPartNumTextBox";
            // 
            // otherPartNumberLabel
            // 
            resources.ApplyResources(this.otherPartNumberLabel, "otherPartNumberLabel");
            this.otherPartNumberLabel.Name = "otherPartNumberLabel";
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.Name = "saveButton";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // rsPartNumberHelp
            // 
            this.rsPartNumberHelp.Image = global::OblaLio.Properties.ImageResources.help16;
            resources.ApplyResources(this.rsPartNumberHelp, "rsPartNumberHelp");
            this.rsPartNumberHelp.Name = "rsPartNumberHelp";
            this.rsPartNumberHelp.TabStop = false;
            this.rsPartNumberHelp.Click += new System.EventHandler(this.rsPartNumberHelp_Click);
            // 
            // alliedPartNumberHelp
            // 
            this.alliedPartNumberHelp.Image = global::OblaLio.Properties.ImageResources.help16;
            resources.ApplyResources(this.alliedPartNumberHelp, "alliedPartNumberHelp");
            this.alliedPartNumberHelp.Name = "alliedPartNumberHelp";
            this.alliedPartNumberHelp.TabStop = false;
            this.alliedPartNumberHelp.Click += new System.EventHandler(this.alliedPartNumberHelp_Click);
            // 
            // otherPartNumberHelp
            // 
            this.otherPartNumberHelp.Image = global::OblaLio.Properties.ImageResources.help16;
            resources.ApplyResources(this.otherPartNumberHelp, "otherPartNumberHelp");
            this.otherPartNumberHelp.Name = "otherPartNumberHelp";
            this.otherPartNumberHelp.TabStop = false;
            this.otherPartNumberHelp.Click += new System.EventHandler(this.otherPartNumberHelp_Click);
            // 
            // RSEditOrderingInfoForm
            // 
            this.AcceptButton = this.saveButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.otherPartNumberHelp);
            this.Controls.Add(this.alliedPartNumberHelp);
            this.Controls.Add(this.rsPartNumberHelp);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.searchAlliedButton);
            this.Controls.Add(this.searchRsButton);
            this.Controls.Add(this.otherPartNumberLabel);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.manufacturerLabel);
            this.Controls.Add(this.mpnLabel);
            this.Controls.Add(this.alliedPartNumberLabel);
            this.Controls.Add(this.otherPartNumTextBox);
            this.Controls.Add(this.descriptionTextBox);
            this.Controls.Add(this.manufacturerTextBox);
            this.Controls.Add(this.mpnTextBox);
            this.Controls.Add(this.alliedPartNumberTextBox);
            this.Controls.Add(this.rsPartNumberTextBox);
            this.Controls.Add(this.rsPartNumberLabel);
            this.Controls.Add(this.configureLabel);
            this.Controls.Add(this.aboutLinkLabel);
            this.Controls.Add(this.aboutLabel);
            this.DoubleBuffered = true;
            this.Name = "RSEditOrderingInfoForm";
            this.ShowIcon = true;
            this.Load += new System.EventHandler(this.RSEditOrderingInfoForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.rsPartNumberHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alliedPartNumberHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.otherPartNumberHelp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label aboutLabel;
        private System.Windows.Forms.LinkLabel aboutLinkLabel;
        private System.Windows.Forms.Label configureLabel;
        private System.Windows.Forms.Label rsPartNumberLabel;
        private System.Windows.Forms.TextBox rsPartNumberTextBox;
        private System.Windows.Forms.Label alliedPartNumberLabel;
        private System.Windows.Forms.TextBox alliedPartNumberTextBox;
        private System.Windows.Forms.Button searchRsButton;
        private System.Windows.Forms.Button searchAlliedButton;
        private System.Windows.Forms.TextBox mpnTextBox;
        private System.Windows.Forms.Label mpnLabel;
        private System.Windows.Forms.TextBox manufacturerTextBox;
        private System.Windows.Forms.Label manufacturerLabel;
        private System.Windows.Forms.TextBox descriptionTextBox;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.TextBox otherPartNumTextBox;
        private System.Windows.Forms.Label otherPartNumberLabel;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.PictureBox rsPartNumberHelp;
        private System.Windows.Forms.PictureBox alliedPartNumberHelp;
        private System.Windows.Forms.PictureBox otherPartNumberHelp;
    }
}
