using System.Drawing;
using System.Windows.Forms;

namespace OblaLio.Forms
{
    /// <summary>
    /// Asks for a point in a control's client coordinates (as a journal records mouse positions) and shows the
    /// cursor there.
    /// </summary>
    internal class ShowCursorAtXYForm : UIBaseForm
    {
        private readonly Control target;
        private readonly NumericUpDown xUpDown = new NumericUpDown { Minimum = -100000, Maximum = 100000, Width = 100 };
        private readonly NumericUpDown yUpDown = new NumericUpDown { Minimum = -100000, Maximum = 100000, Width = 100 };

        public ShowCursorAtXYForm(Control target)
        {
            this.target = target;
            Text = "Show cursor at X, Y";
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            layout.Controls.Add(new Label { Text = "X:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            layout.Controls.Add(xUpDown, 1, 0);
            layout.Controls.Add(new Label { Text = "Y:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            layout.Controls.Add(yUpDown, 1, 1);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            layout.Controls.Add(buttons, 0, 2);
            layout.SetColumnSpan(buttons, 2);
            Controls.Add(layout);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(240, 120);
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>Moves the cursor to the point entered, in the target control's client coordinates.</summary>
        public void ShowCursor()
        {
            Cursor.Position = target.PointToScreen(new Point((int)xUpDown.Value, (int)yUpDown.Value));
        }
    }
}
