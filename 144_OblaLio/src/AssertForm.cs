using System;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// The dialog a failed debug assertion shows (DebugListener fills it): the message, its details, the journal
    /// step, and the stack frames as rows of method, file and line. Its buttons end it with the answer the
    /// listener reads: Ignore (go on), Ignore All (OK: this assertion is not shown again), Debug (Retry: break
    /// into the debugger) and Abort (end the program); Copy puts ClipboardString on the clipboard.
    /// </summary>
    internal class AssertForm : Form
    {
        internal readonly Label messageLabel;
        internal readonly Label detailMessageLabel;
        internal readonly Label journalDetailsLabel;
        internal readonly TableLayoutPanel table;

        public AssertForm()
        {
            this.Text = "Assertion Failed";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.ClientSize = new Size(800, 500);

            this.messageLabel = new Label { Dock = DockStyle.Top, AutoSize = true, Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Bold), Padding = new Padding(6) };
            this.detailMessageLabel = new Label { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(6) };
            this.journalDetailsLabel = new Label { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(6) };
            this.table = new TableLayoutPanel { ColumnCount = 3, AutoSize = true };

            System.Windows.Forms.Panel tablePanel = new System.Windows.Forms.Panel { Dock = DockStyle.Fill, AutoScroll = true };
            tablePanel.Controls.Add(this.table);

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new Padding(6) };
            Button ignoreButton = AddButton(buttons, "Ignore", DialogResult.Ignore);
            AddButton(buttons, "Ignore All", DialogResult.OK);
            AddButton(buttons, "Debug", DialogResult.Retry);
            AddButton(buttons, "Abort", DialogResult.Abort);
            Button copyButton = AddButton(buttons, "Copy", DialogResult.None);
            copyButton.Click += delegate
            {
                if (!string.IsNullOrEmpty(this.ClipboardString))
                {
                    Clipboard.SetText(this.ClipboardString);
                }
            };

            this.Controls.Add(tablePanel);
            this.Controls.Add(this.journalDetailsLabel);
            this.Controls.Add(this.detailMessageLabel);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(buttons);
            this.AcceptButton = ignoreButton;
            this.CancelButton = ignoreButton;
        }

        /// <summary>
        /// The text the Copy button puts on the clipboard (the message, details and stack).
        /// </summary>
        public string ClipboardString { get; set; }

        private static Button AddButton(FlowLayoutPanel buttons, string text, DialogResult result)
        {
            Button button = new Button { Text = text, DialogResult = result, AutoSize = true };
            buttons.Controls.Add(button);
            return button;
        }
    }
}
