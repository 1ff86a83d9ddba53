using System.Windows.Forms;
using OblaLio.UICommands;

namespace OblaLio
{
    /// <summary>
    /// A tool window showing the key combination held down (as BaseMessageFilter reports it) and the
    /// command that shortcut runs, if any. One is shown at a time.
    /// </summary>
    internal class KeyboardShortCutKeysForm : Form
    {
        private static KeyboardShortCutKeysForm instance;
        private readonly Label label;

        private KeyboardShortCutKeysForm()
        {
            Text = "Shortcut Keys";
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ClientSize = new System.Drawing.Size(300, 60);
            label = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
            Controls.Add(label);
        }

        /// <summary>True while the window is open.</summary>
        public static bool IsShown
        {
            get { return instance != null && !instance.IsDisposed && instance.Visible; }
        }

        /// <summary>
        /// Shows the keys and the name of the command bound to them (nothing bound: the keys only).
        /// </summary>
        public static void UpdateContent(Keys modifierKeys)
        {
            if (!IsShown)
                return;
            string text = UIShortcutCollection.ToString(new[] { modifierKeys });
            string commandName;
            if (UIShortcutCollection.ShortcutToCommandName.TryGetValue(modifierKeys, out commandName))
                text += "  " + commandName;
            instance.label.Text = text;
        }
    }
}
