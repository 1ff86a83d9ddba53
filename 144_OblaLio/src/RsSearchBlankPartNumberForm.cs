using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// Tells that the selected component has no part number to search the store for and offers to edit its
    /// ordering information: OK goes on to the edit form, Cancel leaves it.
    /// </summary>
    internal class RsSearchBlankPartNumberForm : UIBaseForm
    {
        public RsSearchBlankPartNumberForm()
        {
            Text = "Part number";
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, Padding = new Padding(8) };
            layout.Controls.Add(new Label { Text = "The component has no part number to search for. Edit its ordering information?", AutoSize = true, MaximumSize = new System.Drawing.Size(320, 0) }, 0, 0);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            layout.Controls.Add(buttons, 0, 1);
            Controls.Add(layout);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(340, 110);
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
