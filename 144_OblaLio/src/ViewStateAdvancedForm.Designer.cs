namespace OblaLio
{
    partial class ViewStateAdvancedForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewStateAdvancedForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.visibilityBehaviorComboBox = new System.Windows.Forms.ComboBox();
            this.visibilityBehaviorLabel = new System.Windows.Forms.Label();
            this.storeEntityAppearanceCheckBox = new System.Windows.Forms.CheckBox();
            this.storeEntityVisibilityCheckBox = new System.Windows.Forms.CheckBox();
            this.storeOrientationCheckBox = new System.Windows.Forms.CheckBox();
            this.shortcutLabel = new System.Windows.Forms.Label();
            this.shortcutComboBox = new OblaLio.ShortcutComboBase();
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.cancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.shortcutLabel);
            this.panel1.Controls.Add(this.shortcutComboBox);
            this.panel1.Controls.Add(this.nameLabel);
            this.panel1.Controls.Add(this.nameTextBox);
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Controls.Add(this.OKButton);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.visibilityBehaviorComboBox);
            this.groupBox1.Controls.Add(this.visibilityBehaviorLabel);
            this.groupBox1.Controls.Add(this.storeEntityAppearanceCheckBox);
            this.groupBox1.Controls.Add(this.storeEntityVisibilityCheckBox);
            this.groupBox1.Controls.Add(this.storeOrientationCheckBox);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // visibilityBehaviorComboBox
            // 
            this.visibilityBehaviorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.visibilityBehaviorComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.visibilityBehaviorComboBox, "visibilityBehaviorComboBox");
            this.visibilityBehaviorComboBox.Name = "visibilityBehaviorComboBox";
            // 
            // visibilityBehaviorLabel
            // 
            resources.ApplyResources(this.visibilityBehaviorLabel, "visibilityBehaviorLabel");
            this.visibilityBehaviorLabel.Name = "visibilityBehaviorLabel";
            // 
            // storeEntityAppearanceCheckBox
            // 
            resources.ApplyResources(this.storeEntityAppearanceCheckBox, "storeEntityAppearanceCheckBox");
            this.storeEntityAppearanceCheckBox.Name = "storeEntityAppearanceCheckBox";
            this.storeEntityAppearanceCheckBox.UseVisualStyleBackColor = true;
            // 
            // storeEntityVisibilityCheckBox
            // 
            resources.ApplyResources(this.storeEntityVisibilityCheckBox, "storeEntityVisibilityCheckBox");
            this.storeEntityVisibilityCheckBox.Name = "storeEntityVisibilityCheckBox";
            this.storeEntityVisibilityCheckBox.UseVisualStyleBackColor = true;
            this.storeEntityVisibilityCheckBox.CheckedChanged += new System.EventHandler(storeEntityVisibilityCheckBox_CheckedChanged);
            // 
            // storeOrientationCheckBox
            // 
            resources.ApplyResources(this.storeOrientationCheckBox, "storeOrientationCheckBox");
            this.storeOrientationCheckBox.Name = "storeOrientationCheckBox";
            this.storeOrientationCheckBox.UseVisualStyleBackColor = true;
            // 
            // shortcutLabel
            // 
            resources.ApplyResources(this.shortcutLabel, "shortcutLabel");
            this.shortcutLabel.Name = "shortcutLabel";
            // 
            // shortcutComboBox
            // 
            this.shortcutComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.shortcutComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.shortcutComboBox, "shortcutComboBox");
            this.shortcutComboBox.Name = "shortcutComboBox";
            // 
            // nameLabel
            // 
            resources.ApplyResources(this.nameLabel, "nameLabel");
            this.nameLabel.Name = "nameLabel";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Border.Class = "TextBoxBorder";
            this.nameTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.Name = "nameTextBox";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Name = "OKButton";
            this.OKButton.Click += new System.EventHandler(this.ok_Click);
            // 
            // ViewStateAdvancedForm
            // 
            this.AcceptButton = this.OKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ViewStateAdvancedForm";
            this.Load += new System.EventHandler(this.ViewStateAdvancedForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label nameLabel;
        private DevComponents.DotNetBar.Controls.TextBoxX nameTextBox;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Label shortcutLabel;
        private ShortcutComboBase shortcutComboBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox storeEntityAppearanceCheckBox;
        private System.Windows.Forms.CheckBox storeEntityVisibilityCheckBox;
        private System.Windows.Forms.CheckBox storeOrientationCheckBox;
        private System.Windows.Forms.Label visibilityBehaviorLabel;
        private System.Windows.Forms.ComboBox visibilityBehaviorComboBox;
    }
}
