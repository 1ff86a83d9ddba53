using System;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// A small pop-up at the given screen location to type a value. Enter accepts the text when the
    /// validator passes it (returns null); otherwise its message is shown and the form stays open.
    /// Escape, or leaving the form, cancels.
    /// </summary>
    internal class DimensionHyperlinkForm : Form
    {
        private readonly TextBox textBox;
        private readonly Label errorLabel;
        private readonly Func<string, string> validator;

        public DimensionHyperlinkForm(string initialValue, Point location, Func<string, string> validator)
        {
            this.validator = validator;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Location = location;
            KeyPreview = true;
            textBox = new TextBox { Text = initialValue ?? string.Empty, Dock = DockStyle.Top, Width = 150 };
            errorLabel = new Label { Dock = DockStyle.Top, AutoSize = true, ForeColor = Color.Red, Visible = false };
            Controls.Add(errorLabel);
            Controls.Add(textBox);
            ClientSize = new Size(150, textBox.Height);
            textBox.SelectAll();
        }

        /// <summary>
        /// The accepted text.
        /// </summary>
        public string Value { get; private set; }

        public new PowerSelectionFormResult ShowDialog(IWin32Window owner)
        {
            return base.ShowDialog(owner) == DialogResult.OK ? PowerSelectionFormResult.Accepted : PowerSelectionFormResult.Cancelled;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = e.SuppressKeyPress = true;
                string error = validator == null ? null : validator(textBox.Text);
                if (error == null)
                {
                    Value = textBox.Text;
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    errorLabel.Text = error;
                    errorLabel.Visible = true;
                    ClientSize = new Size(Math.Max(150, errorLabel.PreferredWidth), textBox.Height + errorLabel.PreferredHeight);
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = e.SuppressKeyPress = true;
                DialogResult = DialogResult.Cancel;
            }
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (Visible && DialogResult == DialogResult.None)
                DialogResult = DialogResult.Cancel;
        }
    }
}
