using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// Starts a live review session: asks for the session's name and shows the session key others join with
    /// (the key of the running session when one runs). The e-mail button, offered when Outlook is installed,
    /// opens an invitation holding the key and the program version.
    /// </summary>
    internal class StartConnectSessionForm : UIBaseForm
    {
        private readonly TextBox sessionNameTextBox = new TextBox { Width = 240 };
        private readonly TextBox sessionIdTextBox = new TextBox { Width = 240, ReadOnly = true };
        private readonly Tuple<int, int, int> versionInfo;

        public StartConnectSessionForm(string sessionId, bool isOutlookInstalled, Tuple<int, int, int> versionInfo)
        {
            this.versionInfo = versionInfo;
            Text = "Start Connect Session";
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            layout.Controls.Add(new Label { Text = "Session name:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            layout.Controls.Add(sessionNameTextBox, 1, 0);
            layout.Controls.Add(new Label { Text = "Session key:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            layout.Controls.Add(sessionIdTextBox, 1, 1);
            var ok = new Button { Text = "Start", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var email = new Button { Text = "E-mail Invitation", AutoSize = true, Enabled = isOutlookInstalled };
            email.Click += (sender, e) => EmailInvitation(SessionID, this.versionInfo);
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            buttons.Controls.Add(email);
            layout.Controls.Add(buttons, 0, 2);
            layout.SetColumnSpan(buttons, 2);
            Controls.Add(layout);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(380, 130);
            StartPosition = FormStartPosition.CenterParent;
            SessionID = sessionId;
        }

        /// <summary>The key of the session, shown for others to join with.</summary>
        public string SessionID
        {
            get { return sessionIdTextBox.Text; }
            set { sessionIdTextBox.Text = value; }
        }

        /// <summary>The name entered for the session, trimmed.</summary>
        public string SessionName
        {
            get { return sessionNameTextBox.Text.Trim(); }
        }

        /// <summary>The box the name is entered in (the caller highlights it after a rejected name).</summary>
        public TextBox SessionNameTextBox
        {
            get { return sessionNameTextBox; }
        }

        /// <summary>
        /// Opens the user's mail program with an invitation holding the session key and the program version.
        /// </summary>
        private static void EmailInvitation(string sessionId, Tuple<int, int, int> versionInfo)
        {
            string body = "Join my Connect session with the key " + sessionId + " (" + FormatVersion(versionInfo) + ").";
            Process.Start(new ProcessStartInfo("mailto:?subject=" + Uri.EscapeDataString("Connect session invitation") + "&body=" + Uri.EscapeDataString(body)) { UseShellExecute = true });
        }

        /// <summary>The version as major.minor and its service pack, e.g. "Version 19.0 SP2".</summary>
        private static string FormatVersion(Tuple<int, int, int> versionInfo)
        {
            return versionInfo == null ? string.Empty : string.Format("Version {0}.{1} SP{2}", versionInfo.Item1, versionInfo.Item2, versionInfo.Item3);
        }
    }
}
