using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace OblaLio.Forms.Journaling
{
    /// <summary>
    /// The journal runner window: the journal runner control (open, start, pause, step, breakpoints, trace output)
    /// in a tool window. One is shown at a time.
    /// </summary>
    internal class JournalForm : Form
    {
        private static JournalForm instance;
        private readonly ElementHost host;

        private JournalForm()
        {
            Text = "Journal Runner";
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ClientSize = new System.Drawing.Size(600, 500);
            host = new ElementHost { Dock = DockStyle.Fill, Child = new JournalFormUserControl() };
            Controls.Add(host);
        }

        /// <summary>Shows the journal runner window, owned by the given window; an open one is brought to the front.</summary>
        public static void ShowForm(IWin32Window owner)
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new JournalForm();
                instance.Show(owner);
            }
            else
                instance.Activate();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
                host.Dispose();
        }
    }
}
