using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio.DSMAddin.Forms
{
    /// <summary>
    /// Tells the user that a newer version is available (OpenSampleProject's update check): label1's text is the
    /// format its caller fills with the version ({0}); Update opens the subscription page the form is made with.
    /// </summary>
    internal class UpdateForm : Form
    {
        private readonly string updateUrl;

        public Label label1;
        private Button updateButton;
        private Button closeButton;

        public UpdateForm(string updateUrl)
        {
            this.updateUrl = updateUrl;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            updateButton = new Button();
            closeButton = new Button();
            SuspendLayout();

            label1.Location = new Point(12, 12);
            label1.Size = new Size(360, 40);
            label1.Text = "Version {0} of GardaTra, Mechanical is available.";

            updateButton.Location = new Point(216, 64);
            updateButton.Size = new Size(75, 23);
            updateButton.Text = "Update";
            updateButton.Click += updateButton_Click;

            closeButton.DialogResult = DialogResult.Cancel;
            closeButton.Location = new Point(297, 64);
            closeButton.Size = new Size(75, 23);
            closeButton.Text = "Close";

            AcceptButton = updateButton;
            CancelButton = closeButton;
            ClientSize = new Size(384, 99);
            Controls.Add(label1);
            Controls.Add(updateButton);
            Controls.Add(closeButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Software Update";
            ResumeLayout(false);
        }

        private void updateButton_Click(object sender, EventArgs e)
        {
            Process.Start(updateUrl);
            DialogResult = DialogResult.OK;
        }
    }
}
