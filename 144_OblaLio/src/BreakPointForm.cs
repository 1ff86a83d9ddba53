using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// Asks for the journal step at which replay breaks. The step is kept as the text typed; the caller parses it.
    /// </summary>
    internal class BreakPointForm : UIBaseForm
    {
        private readonly TextBox breakAtTextBox = new TextBox { Width = 120 };

        public BreakPointForm()
        {
            Text = "Break at step";
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            layout.Controls.Add(new Label { Text = "Step number:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            layout.Controls.Add(breakAtTextBox, 1, 0);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            layout.Controls.Add(buttons, 0, 1);
            layout.SetColumnSpan(buttons, 2);
            Controls.Add(layout);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(260, 90);
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>The step to break at, as text.</summary>
        public string BreakAtId
        {
            get { return breakAtTextBox.Text; }
            set { breakAtTextBox.Text = value; }
        }
    }
}
