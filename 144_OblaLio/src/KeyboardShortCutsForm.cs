using System.Linq;
using System.Windows.Forms;
using OblaLio.UICommands;

namespace OblaLio
{
    /// <summary>
    /// The debug keyboard shortcuts watcher: a tool window listing the shortcuts that go with the
    /// modifier keys held down (as BaseMessageFilter reports them), each with the command it runs.
    /// One is shown at a time.
    /// </summary>
    internal class KeyboardShortCutsForm : Form
    {
        private static KeyboardShortCutsForm instance;
        private readonly ListView listView;

        private KeyboardShortCutsForm()
        {
            Text = "Keyboard Shortcuts";
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ClientSize = new System.Drawing.Size(400, 500);
            listView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            listView.Columns.Add("Shortcut", 150);
            listView.Columns.Add("Command", 230);
            Controls.Add(listView);
        }

        /// <summary>True while the watcher is open.</summary>
        public static bool IsShown
        {
            get { return instance != null && !instance.IsDisposed && instance.Visible; }
        }

        /// <summary>Shows the watcher, owned by the given window (none: unowned); an open one is brought to the front.</summary>
        public static void ShowForm(IWin32Window owner)
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new KeyboardShortCutsForm();
                instance.Show(owner);
                instance.Fill(Control.ModifierKeys);
            }
            else
                instance.Activate();
        }

        /// <summary>
        /// Lists the shortcuts whose modifiers are those of the given keys.
        /// </summary>
        public static void UpdateContent(Keys modifierKeys)
        {
            if (IsShown)
                instance.Fill(modifierKeys);
        }

        private void Fill(Keys keys)
        {
            Keys modifiers = keys & Keys.Modifiers;
            listView.BeginUpdate();
            listView.Items.Clear();
            foreach (var entry in UIShortcutCollection.ShortcutToCommandName
                         .Where(e => (e.Key & Keys.Modifiers) == modifiers)
                         .OrderBy(e => e.Key & Keys.KeyCode))
            {
                listView.Items.Add(new ListViewItem(new[] { UIShortcutCollection.ToString(new[] { entry.Key }), entry.Value }));
            }
            listView.EndUpdate();
        }
    }
}
