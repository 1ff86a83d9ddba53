using System.Windows.Forms;
using System.Windows.Forms.Integration;
using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// Docked replay toolbox (blocks to drag into the replay): the main window's replay toolbox view in a WPF host.
    /// </summary>
    internal class ReplayToolboxDockItem : PanelDockItem
    {
        private readonly ElementHost host;

        public ReplayToolboxDockItem(MainForm mainForm)
            : base("replayToolboxDockItem")
        {
            host = new ElementHost { Dock = DockStyle.Fill, Child = mainForm.Views.ReplayToolbox.Control };
            Control = host;
        }

        protected override string TitleText => Resources.BlockToolbox;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
                host.Dispose();
        }
    }
}
