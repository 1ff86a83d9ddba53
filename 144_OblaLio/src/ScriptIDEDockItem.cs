using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace OblaLio
{
    /// <summary>
    /// The script editor in the floating script panel of the special-results window: the main window's script
    /// editor view in a WPF host, as the docked ScriptEditorDockItem holds it.
    /// </summary>
    internal class ScriptIDEDockItem : PanelDockItem
    {
        private readonly ElementHost host;

        public ScriptIDEDockItem(MainForm mainForm)
            : base("scriptIDEDockItem")
        {
            host = new ElementHost { Dock = DockStyle.Fill, Child = mainForm.Views.ScriptEditor.Control };
            Control = host;
        }

        protected override string TitleText => Properties.Resources.ScriptEditorDockItemTitle;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
                host.Dispose();
        }
    }
}
