/*
 * Options panel for Teamcenter that edits an install folder, a discriminator, and the user name,
 * group and role. The install path is checked through the Teamcenter installation API whenever the
 * text box loses focus or a folder is picked, and an ErrorProvider icon marks an invalid path.
 * SaveChanges copies all five text boxes into UserSettings.Default.FileSettings.
 */
using System;
using System.Windows.Forms;
using OblaLio.Controls;

namespace OblaLio
{
    /// <summary>
    /// Summary description for TeamcenterFileOptionsControl.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    internal class TeamcenterFileOptionsControl : BaseFileOptionsPanel
    {
        public TeamcenterFileOptionsControl()
        {
            InitializeComponent();
            // The ErrorProvider is created after InitializeComponent, so the text box it marks
            // already exists.
            ep = new ErrorProvider(this);
        }

        private ErrorProvider ep;
        private System.ComponentModel.IContainer components;

        private DevComponents.DotNetBar.PanelEx generalPanel;
        private DevComponents.DotNetBar.PanelEx credentialsPanel;

        private void installBrowseButton_Click(object sender, System.EventArgs e)
        {
            // The using statement disposes the dialog whatever the result. Only an OK result
            // replaces the text and triggers validation.
            using (FolderBrowserDialog os = new FolderBrowserDialog())
            if (os.ShowDialog(this) == DialogResult.OK)
            {
                this.installTextBox.Text = os.SelectedPath;
                // Validating straight away updates the error icon without waiting for the box to
                // lose focus.
                this.ValidateInstall();
            }
        }

        private void installTextBox_LostFocus(object sender, System.EventArgs e)
        {
            ValidateInstall();
        }

        /// <summary>
        /// Returns true and clears the icon when the path is valid. Otherwise it sets the message
        /// and returns false, and both callers ignore this result.
        /// </summary>
        private bool ValidateInstall()
        {
            if (MELMEDEX.CAD.Teamcenter.Configuration.Installation.IsValidInstall(this.installTextBox.Text))
            {
                ep.SetError(this.installTextBox, string.Empty);
                return true;
            }
            ep.SetError(this.installTextBox, "Invalid teamcenter directory.");
            return false;
        }

        private System.Windows.Forms.Label installLabel;
        private System.Windows.Forms.TextBox installTextBox;
        private System.Windows.Forms.Button installBrowseButton;
        private System.Windows.Forms.Label discriminatorLabel;
        private System.Windows.Forms.TextBox discriminatorTextBox;
        private System.Windows.Forms.Label userNameLabel;
        private System.Windows.Forms.TextBox userNameTextBox;
        private System.Windows.Forms.Label groupLabel;
        private System.Windows.Forms.TextBox groupTextBox;
        private System.Windows.Forms.Label roleLabel;
        private System.Windows.Forms.TextBox roleTextBox;

        #region public overrides

        /// <summary>
        /// Each text box is stored exactly as typed, with no trimming and no validation. The method
        /// returns true without calling the base save.
        /// </summary>
        public override bool SaveChanges()
        {
            UserSettings.Default.FileSettings.TeamcenterFile.InstallLocation = this.installTextBox.Text;
            UserSettings.Default.FileSettings.TeamcenterFile.Discriminator = this.discriminatorTextBox.Text;

            UserSettings.Default.FileSettings.TeamcenterUser.UserName = this.userNameTextBox.Text;
            UserSettings.Default.FileSettings.TeamcenterUser.Group = this.groupTextBox.Text;
            UserSettings.Default.FileSettings.TeamcenterUser.Role = this.roleTextBox.Text;
            return true;
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here.
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TeamcenterFileOptionsControl));
            this.generalPanel = new DevComponents.DotNetBar.PanelEx();
            this.installLabel = new System.Windows.Forms.Label();
            this.installTextBox = new System.Windows.Forms.TextBox();
            this.installBrowseButton = new System.Windows.Forms.Button();
            this.discriminatorLabel = new System.Windows.Forms.Label();
            this.discriminatorTextBox = new System.Windows.Forms.TextBox();
            this.credentialsPanel = new DevComponents.DotNetBar.PanelEx();
            this.userNameLabel = new System.Windows.Forms.Label();
            this.userNameTextBox = new System.Windows.Forms.TextBox();
            this.groupLabel = new System.Windows.Forms.Label();
            this.groupTextBox = new System.Windows.Forms.TextBox();
            this.roleLabel = new System.Windows.Forms.Label();
            this.roleTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // generalPanel
            // 
            resources.ApplyResources(this.generalPanel, "generalPanel");
            this.generalPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.generalPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.generalPanel.Name = "generalPanel";
            this.generalPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.generalPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.generalPanel.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.generalPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.generalPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.generalPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.generalPanel.Style.GradientAngle = 90;
            // 
            // installLabel
            // 
            resources.ApplyResources(this.installLabel, "installLabel");
            this.installLabel.Name = "installLabel";
            // 
            // installTextBox
            // 
            this.installTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.installTextBox, "installTextBox");
            this.installTextBox.LostFocus += new System.EventHandler(this.installTextBox_LostFocus);
            this.installTextBox.Name = "installTextBox";
            // 
            // installBrowseButton
            // 
            resources.ApplyResources(this.installBrowseButton, "installBrowseButton");
            this.installBrowseButton.Name = "installBrowseButton";
            this.installBrowseButton.UseVisualStyleBackColor = true;
            this.installBrowseButton.AutoSize = true;
            this.installBrowseButton.Click += new System.EventHandler(this.installBrowseButton_Click);
            // 
            // discriminatorLabel
            // 
            resources.ApplyResources(this.discriminatorLabel, "discriminatorLabel");
            this.discriminatorLabel.Name = "discriminatorLabel";
            // 
            // discriminatorTextBox
            // 
            this.discriminatorTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.discriminatorTextBox, "discriminatorTextBox");
            this.discriminatorTextBox.Name = "discriminatorTextBox";
            // 
            // credentialsPanel
            // 
            resources.ApplyResources(this.credentialsPanel, "credentialsPanel");
            this.credentialsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.credentialsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.credentialsPanel.Name = "credentialsPanel";
            this.credentialsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.credentialsPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.credentialsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.credentialsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.credentialsPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.credentialsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.credentialsPanel.Style.GradientAngle = 90;
            // 
            // userNameLabel
            // 
            resources.ApplyResources(this.userNameLabel, "userNameLabel");
            this.userNameLabel.Name = "userNameLabel";
            // 
            // userNameTextBox
            // 
            this.userNameTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.userNameTextBox, "userNameTextBox");
            this.userNameTextBox.Name = "userNameTextBox";
            // 
            // groupLabel
            // 
            resources.ApplyResources(this.groupLabel, "groupLabel");
            this.groupLabel.Name = "groupLabel";
            // 
            // groupTextBox
            // 
            this.groupTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.groupTextBox, "groupTextBox");
            this.groupTextBox.Name = "groupTextBox";
            // 
            // roleLabel
            // 
            resources.ApplyResources(this.roleLabel, "roleLabel");
            this.roleLabel.Name = "roleLabel";
            // 
            // roleTextBox
            // 
            this.roleTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.roleTextBox, "roleTextBox");
            this.roleTextBox.Name = "roleTextBox";
            // 
            // TeamcenterFileOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.installLabel);
            this.Controls.Add(this.installTextBox);
            this.Controls.Add(this.installBrowseButton);
            this.Controls.Add(this.discriminatorLabel);
            this.Controls.Add(this.discriminatorTextBox);
            this.Controls.Add(this.generalPanel);
            this.Controls.Add(this.userNameLabel);
            this.Controls.Add(this.userNameTextBox);
            this.Controls.Add(this.groupLabel);
            this.Controls.Add(this.groupTextBox);
            this.Controls.Add(this.roleLabel);
            this.Controls.Add(this.roleTextBox);
            this.Controls.Add(this.credentialsPanel);
            this.Name = "TeamcenterFileOptionsControl";
            this.Controls.SetChildIndex(this.generalPanel, 0);
            this.Controls.SetChildIndex(this.installLabel, 0);
            this.Controls.SetChildIndex(this.installTextBox, 0);
            this.Controls.SetChildIndex(this.installBrowseButton, 0);
            this.Controls.SetChildIndex(this.discriminatorLabel, 0);
            this.Controls.SetChildIndex(this.discriminatorTextBox, 0);
            this.Controls.SetChildIndex(this.credentialsPanel, 0);
            this.Controls.SetChildIndex(this.userNameLabel, 0);
            this.Controls.SetChildIndex(this.userNameTextBox, 0);
            this.Controls.SetChildIndex(this.groupLabel, 0);
            this.Controls.SetChildIndex(this.groupTextBox, 0);
            this.Controls.SetChildIndex(this.roleLabel, 0);
            this.Controls.SetChildIndex(this.roleTextBox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
