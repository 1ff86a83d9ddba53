using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// A small pop-up at the given screen location listing objects (by their text), the initial one
    /// selected. A click or Enter accepts the selected object; Escape, or leaving the form, cancels.
    /// </summary>
    internal class ObjectHyperlinkForm : Form
    {
        private readonly ListBox listBox;

        public ObjectHyperlinkForm(object initialValue, Point location, IEnumerable<object> objects)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Location = location;
            listBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            listBox.Items.AddRange(objects.ToArray());
            // The initial value is matched by equality first, then by its text (a new item standing
            // for one of the list's).
            object initial = listBox.Items.Cast<object>().FirstOrDefault(o => Equals(o, initialValue))
                ?? listBox.Items.Cast<object>().FirstOrDefault(o => initialValue != null && o != null && o.ToString() == initialValue.ToString());
            listBox.SelectedItem = initial;
            listBox.MouseClick += (s, e) => Accept();
            listBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                    Accept();
                else if (e.KeyCode == Keys.Escape)
                    DialogResult = DialogResult.Cancel;
            };
            Controls.Add(listBox);
            ClientSize = new Size(200, Math.Min(listBox.Items.Count, 12) * listBox.ItemHeight + 4);
        }

        /// <summary>
        /// The accepted object.
        /// </summary>
        public object SelectedItem { get; private set; }

        public new PowerSelectionFormResult ShowDialog(IWin32Window owner)
        {
            return base.ShowDialog(owner) == DialogResult.OK ? PowerSelectionFormResult.Accepted : PowerSelectionFormResult.Cancelled;
        }

        private void Accept()
        {
            if (listBox.SelectedItem == null)
                return;
            SelectedItem = listBox.SelectedItem;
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
