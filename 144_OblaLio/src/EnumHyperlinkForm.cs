using System;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// A small pop-up at the given screen location listing the names of an enum type, the initial
    /// one selected. A click or Enter accepts the selected name; Escape, or leaving the form, cancels.
    /// </summary>
    internal class EnumHyperlinkForm : Form
    {
        private readonly ListBox listBox;

        public EnumHyperlinkForm(string initialValue, Point location, Type type)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Location = location;
            listBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            listBox.Items.AddRange(Enum.GetNames(type));
            listBox.SelectedItem = initialValue;
            listBox.MouseClick += (s, e) => Accept();
            listBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                    Accept();
                else if (e.KeyCode == Keys.Escape)
                    DialogResult = DialogResult.Cancel;
            };
            Controls.Add(listBox);
            ClientSize = new Size(150, Math.Min(listBox.Items.Count, 12) * listBox.ItemHeight + 4);
        }

        /// <summary>
        /// The accepted name.
        /// </summary>
        public string Value { get; private set; }

        public new PowerSelectionFormResult ShowDialog(IWin32Window owner)
        {
            return base.ShowDialog(owner) == DialogResult.OK ? PowerSelectionFormResult.Accepted : PowerSelectionFormResult.Cancelled;
        }

        private void Accept()
        {
            if (listBox.SelectedItem == null)
                return;
            Value = (string)listBox.SelectedItem;
            DialogResult = DialogResult.OK;
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (Visible && DialogResult == DialogResult.None)
                DialogResult = DialogResult.Cancel;
        }
    }
}
