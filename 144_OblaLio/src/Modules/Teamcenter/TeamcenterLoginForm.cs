/*
 * A login dialog that collects Teamcenter credentials and a server choice. The constructor fills
 * the server list and any remembered details, one shared handler keeps Login enabled only while
 * the required fields are filled, and callers read User and SelectedServer once the dialog closes.
 * Login first writes the remember choice, and the details when it is ticked, to the user settings.
 */
namespace OblaLio.Modules.Teamcenter
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using MELMEDEX.CAD.Teamcenter.DataStructure;
    using MELMEDEX.CAD.Teamcenter.Configuration;

    using MELMEDEX.CAD.Teamcenter;

    public class TeamcenterLoginForm : UIBaseForm
    {
        private IContainer components = null;
        private Button btnLogin;
        private Button btnCancel;
        private Label lblUserName;
        private Label lblPassword;
        private Label lblGroup;
        private Label lblRole;
        private Label lblServers;
        private TextBox txtUserName;
        private TextBox txtPassword;
        private TextBox txtGroup;
        private TextBox txtRole;
        private ComboBox cmbServers;
        private CheckBox chkCredentials;

        /// <summary>
        /// Builds a fresh User from the current box contents on every read, password included.
        /// </summary>
        public User User
        {
            get
            {
                return new User
                {
                    UserName = this.txtUserName.Text,
                    Password = this.txtPassword.Text,
                    Group = this.txtGroup.Text,
                    Role = this.txtRole.Text
                };
            }
        }

        public Server SelectedServer
        {
            get
            {
                // With nothing selected and the list switched to free text, the typed text becomes
                // a new Server, used for all three of its values; otherwise the selected item is
                // returned, which is null when nothing is selected.
                if (this.cmbServers.SelectedIndex == -1 &&
                    this.cmbServers.DropDownStyle == ComboBoxStyle.DropDown && !string.IsNullOrEmpty(this.cmbServers.Text))
                {
                    return new Server(this.cmbServers.Text, this.cmbServers.Text, this.cmbServers.Text);
                }
                else
                {
                    return (Server)this.cmbServers.SelectedItem;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (this.chkCredentials.Checked)
            {
                // Only user name, group and role are written; the password is never stored.
                UserSettings.Default.FileSettings.TeamcenterUser.UserName = txtUserName.Text;
                UserSettings.Default.FileSettings.TeamcenterUser.Group = txtGroup.Text;
                UserSettings.Default.FileSettings.TeamcenterUser.Role = txtRole.Text;
            }

            // Written even when unticked; the old name, group and role then stay in the settings
            // but the constructor no longer loads them.
            UserSettings.Default.FileSettings.TeamcenterUser.SaveUserInfo = this.chkCredentials.Checked;

            this.Close();
        }

        private void lblServers_DoubleClick(object sender, EventArgs e)
        {
            // Flips the list between a fixed list and free text entry, which SelectedServer relies
            // on for typed servers.
            this.cmbServers.DropDownStyle = this.cmbServers.DropDownStyle == ComboBoxStyle.DropDown ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }

        /// <summary>
        /// Shared by the user name and password boxes and the server list. Login is enabled only when user name,
        /// password and server text are all non-empty.
        /// </summary>
        private void txtUserName_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtUserName.Text) || string.IsNullOrEmpty(this.txtPassword.Text) || string.IsNullOrEmpty(this.cmbServers.Text))
            {
                this.btnLogin.Enabled = false;
            }
            else
            {
                this.btnLogin.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls; both text boxes and the server list's text and
        /// selection events feed the one enabling handler, and the remember box starts ticked until
        /// the constructor overrides it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TeamcenterLoginForm));
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblGroup = new System.Windows.Forms.Label();
            this.lblRole = new System.Windows.Forms.Label();
            this.lblServers = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtGroup = new System.Windows.Forms.TextBox();
            this.txtRole = new System.Windows.Forms.TextBox();
            this.cmbServers = new System.Windows.Forms.ComboBox();
            this.chkCredentials = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnLogin
            // 
            this.btnLogin.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnLogin, "btnLogin");
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblUserName
            // 
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.Name = "lblUserName";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // lblGroup
            // 
            resources.ApplyResources(this.lblGroup, "lblGroup");
            this.lblGroup.Name = "lblGroup";
            // 
            // lblRole
            // 
            resources.ApplyResources(this.lblRole, "lblRole");
            this.lblRole.Name = "lblRole";
            // 
            // lblServers
            // 
            resources.ApplyResources(this.lblServers, "lblServers");
            this.lblServers.Name = "lblServers";
            this.lblServers.DoubleClick += new System.EventHandler(this.lblServers_DoubleClick);
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            // 
            // txtGroup
            // 
            resources.ApplyResources(this.txtGroup, "txtGroup");
            this.txtGroup.Name = "txtGroup";
            // 
            // txtRole
            // 
            resources.ApplyResources(this.txtRole, "txtRole");
            this.txtRole.Name = "txtRole";
            // 
            // cmbServers
            // 
            this.cmbServers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServers.FormattingEnabled = true;
            resources.ApplyResources(this.cmbServers, "cmbServers");
            this.cmbServers.Name = "cmbServers";
            this.cmbServers.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            this.cmbServers.SelectedIndexChanged += new System.EventHandler(this.txtUserName_TextChanged);
            // 
            // chkCredentials
            // 
            resources.ApplyResources(this.chkCredentials, "chkCredentials");
            this.chkCredentials.Checked = true;
            this.chkCredentials.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCredentials.Name = "chkCredentials";
            this.chkCredentials.UseVisualStyleBackColor = true;
            // 
            // TeamcenterLoginForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkCredentials);
            this.Controls.Add(this.cmbServers);
            this.Controls.Add(this.txtRole);
            this.Controls.Add(this.txtGroup);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblServers);
            this.Controls.Add(this.lblRole);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnLogin);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TeamcenterLoginForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Lists the installation's servers (the first selected) and fills in the remembered user
        /// name, group and role when the user chose to keep them.
        /// </summary>
        public TeamcenterLoginForm(System.Collections.Generic.IEnumerable<Server> servers)
        {
            // Must run first, since every control used below is created here.
            this.InitializeComponent();

            if (servers != null)
            {
                foreach (var server in servers)
                {
                    this.cmbServers.Items.Add(server);
                }
            }

            if (this.cmbServers.Items.Count > 0)
            {
                // Selecting the first server also fires the enabling handler.
                this.cmbServers.SelectedIndex = 0;
            }

            var savedUser = UserSettings.Default.FileSettings.TeamcenterUser;
            this.chkCredentials.Checked = savedUser.SaveUserInfo;
            if (savedUser.SaveUserInfo)
            {
                this.txtUserName.Text = savedUser.UserName;
                this.txtGroup.Text = savedUser.Group;
                this.txtRole.Text = savedUser.Role;
            }

            // Called directly because with no servers and nothing remembered no change event
            // fires, which would leave Login in its initial state.
            this.txtUserName_TextChanged(this, EventArgs.Empty);
        }
    }
}
