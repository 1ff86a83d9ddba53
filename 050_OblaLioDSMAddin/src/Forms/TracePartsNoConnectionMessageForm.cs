using System.Drawing;
using System.Windows.Forms;

namespace OblaLio.DSMAddin.Forms
{
    /// <summary>
    /// Shown instead of the TraceParts catalogue when no network is available (CreateWebWindowCapsule): the
    /// message and an OK button.
    /// </summary>
    internal class TracePartsNoConnectionMessageForm : Form
    {
        private Label messageLabel;
        private Button okButton;

        public TracePartsNoConnectionMessageForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            messageLabel = new Label();
            okButton = new Button();
            SuspendLayout();

            messageLabel.Location = new Point(12, 12);
            messageLabel.Size = new Size(360, 40);
            messageLabel.Text = Properties.Resources.GeneralNoNetworkError + " The TraceParts catalog needs a network connection.";

            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(297, 64);
            okButton.Size = new Size(75, 23);
            okButton.Text = "OK";

            AcceptButton = okButton;
            CancelButton = okButton;
            ClientSize = new Size(384, 99);
            Controls.Add(messageLabel);
            Controls.Add(okButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "TraceParts";
            ResumeLayout(false);
        }
    }
}
