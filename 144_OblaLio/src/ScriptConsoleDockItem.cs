using System.Windows.Forms;
using System.Windows.Forms.Integration;
using OblaLio.UICommands;

namespace OblaLio
{
    /// <summary>
    /// Docked script console: the main window's script console view in a WPF host; titled as the command that shows it.
    /// </summary>
    internal class ScriptConsoleDockItem : PanelDockItem
    {
        private readonly ElementHost host;

        public ScriptConsoleDockItem(MainForm mainForm)
            : base("scriptConsoleDockItem")
        {
            host = new ElementHost { Dock = DockStyle.Fill, Child = mainForm.Views.ScriptConsole.Control };
            Control = host;
        }

        protected override string TitleText => UICommandHelper.StripText(UICommandManager.Instance.GetUICommand("ShowScriptConsole").Text);

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
                host.Dispose();
        }
    }
}
