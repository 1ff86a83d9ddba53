/*
 * A modal dialog shown when no usable license is found; it offers exit, viewer mode or a new
 * license. Each button handler records the user's choice in a private flag and closes the form,
 * and the caller reads that flag through a read-only property once the dialog has closed. The Load
 * handler changes the title, prompt and buttons according to which license kind the shared
 * License.Instance reports. When a Flex checkout has failed, the new-license button instead opens
 * FlexUsersForm, which lists who holds the license, and this dialog stays open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.Properties;

namespace OblaLio {
    public class ChangeLicenseForm : UIBaseForm
    {
        private Button ExitButton;
        private Button NewLicenseButton;
        private Button ViewerModeButton;
        private Label Prompt;
        private bool exit;
        /// <summary>
        /// All flags start false and are read by the caller after the form closes; ShowRivals can
        /// already be true when another flag is set, because showing the users list does not close
        /// the form.
        /// </summary>
        public bool Exit { get { return exit; } }
        private bool viewer;
        public bool Viewer { get { return viewer; } }
        private bool newLicense;
        public bool NewLicense { get { return newLicense; } }
        private bool showRivals;
        public bool ShowRivals { get { return showRivals; } }

        public ChangeLicenseForm()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        /// <summary>
        /// For OblaVel the prefix replaces the prompt; otherwise it is put before the existing
        /// prompt text, so each call adds to the text again.
        /// </summary>
        public void SetPrompt(string prefix)
        {
            string pre;
            if (License.Instance.IsOblaVel)
                pre = prefix;
            else
                pre = prefix + " " + Prompt.Text;
            Prompt.Text = pre;
        }

        private void ChangeLicenseForm_Load(object sender, EventArgs e)
        {
            // Removing the control box takes away the title-bar close button, so the choice is
            // normally made with the buttons; if the form closes any other way, every flag stays
            // false.
            ControlBox = false;
            // The branches are tested in order and only the first match applies, so, for example,
            // a Flex license never gets the shield icon set at the end.
            if (License.Instance.IsFlex || License.Instance.IsMelmedexInstallation || License.Instance.IsJDI)
            {
                if (License.Instance.PrimaryFlexErrorCode == ErrorTypes.CheckOutFailed)
                {
                    NewLicenseButton.Text = Resources.ShowUsersText;
                }
                else
                {
                    NewLicenseButton.Visible = false;
                    // The viewer button takes the hidden button's position so the layout has no
                    // empty slot.
                    ViewerModeButton.Location = NewLicenseButton.Location;
                }
            }
            else if (License.Instance.IsOblaVel || License.Instance.IsITPInstallation)
            {
                Text = "OblaVel";
                Prompt.Text = Resources.NoOblaVelLicense;
                // Both choice buttons are hidden, leaving only the exit button.
                NewLicenseButton.Visible = ViewerModeButton.Visible = false;
            }
            else if (License.Instance.IsSyreVex)
            {
                Text = "Design Direct";
                NewLicenseButton.Visible = false;
            }
            else if (License.Instance.IsVallalia)
            {
                // Culture is set up here before the Vallalia resource string is read, so the
                // prompt comes out in the UI language.
                Application.Instance.InitializeUICulture();
                Text = "Simple Modeler";
                Prompt.Text = Resources.NoVallaliaLicense;
                NewLicenseButton.Visible = ViewerModeButton.Visible = false;
            }
            else if (License.ShouldRunTorbeFen(checkInstallationOnly: false, firstUse: true))
            {
                Text = "GardaTra";
            }
            else if (!ApplicationHelper.IsAdmin)
            {
                ApplicationHelper.SetShieldIcon(NewLicenseButton, true);
            }
        }

        /// <summary>
        /// Gives callers the prompt label itself, so its text can be replaced outright, unlike
        /// SetPrompt, which may add to it.
        /// </summary>
        public Label Caption
        {
            get
            {
                return Prompt;
            }
        }
        private void NewLicenseButton_Click(object sender, System.EventArgs e)
        {
            if (License.Instance.IsFlex && License.Instance.PrimaryFlexErrorCode == ErrorTypes.CheckOutFailed)
            {
                showRivals = true;
                // Passing null makes FlexUsersForm list the users of the primary license; the
                // caption is set before ShowDialog, so feature "abc" gives the caption text
                // followed by " 'abc'".
                using (FlexUsersForm rivalsForm = new FlexUsersForm(null))
                {
                    rivalsForm.Caption.Text = Resources.FlexUserListCaption + " '" + License.Instance.PrimaryFlexFeature + "'";
                    rivalsForm.ShowDialog(this);
                }
            }
            else
            {
                newLicense = true;
                Close();
            }
        }

        private void ViewerModeButton_Click(object sender, System.EventArgs e)
        {
            viewer = true;
            Close();
        }

        private void ExitButton_Click(object sender, System.EventArgs e)
        {
            exit = true;
            // Of the three button handlers, only exit calls Program.SignalReady, and it does so
            // before the form closes.
            Program.SignalReady();
            Close();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ChangeLicenseForm));
            this.ExitButton = new System.Windows.Forms.Button();
            this.NewLicenseButton = new System.Windows.Forms.Button();
            this.ViewerModeButton = new System.Windows.Forms.Button();
            this.Prompt = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ExitButton
            // 
            resources.ApplyResources(this.ExitButton, "ExitButton");
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.UseVisualStyleBackColor = true;
            this.ExitButton.Click += new System.EventHandler(this.ExitButton_Click);
            // 
            // NewLicenseButton
            // 
            resources.ApplyResources(this.NewLicenseButton, "NewLicenseButton");
            this.NewLicenseButton.Name = "NewLicenseButton";
            this.NewLicenseButton.UseVisualStyleBackColor = true;
            this.NewLicenseButton.Click += new System.EventHandler(this.NewLicenseButton_Click);
            // 
            // ViewerModeButton
            // 
            resources.ApplyResources(this.ViewerModeButton, "ViewerModeButton");
            this.ViewerModeButton.Name = "ViewerModeButton";
            this.ViewerModeButton.UseVisualStyleBackColor = true;
            this.ViewerModeButton.Click += new System.EventHandler(this.ViewerModeButton_Click);
            // 
            // Prompt
            // 
            resources.ApplyResources(this.Prompt, "Prompt");
            this.Prompt.Name = "Prompt";
            // 
            // ChangeLicenseForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Prompt);
            this.Controls.Add(this.ViewerModeButton);
            this.Controls.Add(this.NewLicenseButton);
            this.Controls.Add(this.ExitButton);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "ChangeLicenseForm";
            this.Load += new System.EventHandler(this.ChangeLicenseForm_Load);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
