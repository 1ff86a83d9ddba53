using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// Invites others to the running live review session: shows the session key and the program version to
    /// join with, copies the key, and (when Outlook is installed) opens an e-mail invitation holding both.
    /// </summary>
    internal class InviteConnectSessionForm : UIBaseForm
    {
        public InviteConnectSessionForm(string sessionId, bool isOutlookInstalled, Tuple<int, int, int> versionInfo)
        {
            Text = "Invite to Connect Session";
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            layout.Controls.Add(new Label { Text = "Session key:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            layout.Controls.Add(new TextBox { Text = sessionId, Width = 240, ReadOnly = true }, 1, 0);
            layout.Controls.Add(new Label { Text = "Version:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            layout.Controls.Add(new Label { Text = FormatVersion(versionInfo), AutoSize = true, Anchor = AnchorStyles.Left }, 1, 1);
            var close = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            var copy = new Button { Text = "Copy Key", AutoSize = true };
            copy.Click += (sender, e) => { if (!string.IsNullOrEmpty(sessionId)) Clipboard.SetText(sessionId); };
            var email = new Button { Text = "E-mail Invitation", AutoSize = true, Enabled = isOutlookInstalled };
            email.Click += (sender, e) => EmailInvitation(sessionId, versionInfo);
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
            buttons.Controls.Add(close);
            buttons.Controls.Add(email);
            buttons.Controls.Add(copy);
            layout.Controls.Add(buttons, 0, 2);
            layout.SetColumnSpan(buttons, 2);
            Controls.Add(layout);
            CancelButton = close;
            ClientSize = new Size(380, 130);
            StartPosition = FormStartPosition.CenterParent;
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
