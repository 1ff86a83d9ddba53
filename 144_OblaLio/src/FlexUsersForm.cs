/*
 * A modal list of the users who hold a license feature, showing each user name and client on its
 * own row. The constructor builds the controls, adds two columns and fills the list straight away,
 * so the rows are already there when the form is shown. The caption label is exposed so the caller
 * can title the dialog before showing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Properties;

namespace OblaLio
{
    public class FlexUsersForm : UIBaseForm {
        private System.Windows.Forms.ListView UsersList;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Label TitleLabel;

        public FlexUsersForm(string FeatureName)
        {
            // Fill the users list
            InitializeForm(FeatureName);
        }

        /// <summary>
        /// Initialize form
        /// </summary>
        /// <param name="FeatureName"></param>
        private void InitializeForm(string FeatureName)
        {
            InitializeComponent();
            // List View Users
            float size = UsersList.Font.SizeInPoints;
            // Column width scales with the font: at 9 points each column is (int)(25 * 9) = 225
            // pixels wide.
            UsersList.Columns.Add(Resources.FlexUser, (int)(25 * size), HorizontalAlignment.Left);
            UsersList.Columns.Add(Resources.FlexClient, (int)(25* size), HorizontalAlignment.Left);
            PopulateList(FeatureName);
        }

        /// <summary>
        /// Populate the user list.
        /// </summary>
        /// <param name="FeatureName">The name of the license feature.</param>
        private void PopulateList(string FeatureName)
        {
            System.Collections.Generic.List<FlexUser> users = null;
            // A null or empty feature name selects the primary license's users, which is how
            // ChangeLicenseForm opens this form.
            if (String.IsNullOrEmpty(FeatureName))
                users = License.Instance.GetUsersForPrimaryLicense();
            else
                users = License.Instance.GetUsersForLicense(FeatureName);

            // A null user list leaves the form with only its column headers.
            if (users != null)
            {
                foreach (FlexUser user in users)
                {
                    // The first string fills the user column and the second fills the client
                    // column, in the order the columns were added.
                    ListViewItem Item = new ListViewItem(new string[] { user.UserName, user.Client });
                    UsersList.Items.Add(Item);
                }
            }
            UsersList.Refresh();
            UsersList.ResumeLayout();
        }
        private void FlexUsersForm_Load(object sender, EventArgs e)
        {
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        public Label Caption
        {
            get
            {
                return TitleLabel;
            }
        }

        /// <summary>
        /// Designer Generated code
        /// </summary>
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlexUsersForm));
            this.UsersList = new System.Windows.Forms.ListView();
            this.CloseButton = new System.Windows.Forms.Button();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // UsersList
            // 
            resources.ApplyResources(this.UsersList, "UsersList");
            this.UsersList.Name = "UsersList";
            this.UsersList.UseCompatibleStateImageBehavior = false;
            this.UsersList.View = System.Windows.Forms.View.Details;
            // 
            // CloseButton
            // 
            resources.ApplyResources(this.CloseButton, "CloseButton");
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // TitleLabel
            // 
            resources.ApplyResources(this.TitleLabel, "TitleLabel");
            this.TitleLabel.Name = "TitleLabel";
            // 
            // FlexUsersForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.UsersList);
            this.DoubleBuffered = true;
            this.Name = "FlexUsersForm";
            this.Load += new System.EventHandler(this.FlexUsersForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
