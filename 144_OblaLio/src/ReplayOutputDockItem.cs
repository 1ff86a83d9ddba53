using System.Windows.Forms;
using System.Windows.Forms.Integration;
using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// Docked replay output: the main window's replay output view in a WPF host.
    /// </summary>
    internal class ReplayOutputDockItem : PanelDockItem
    {
        private readonly ElementHost host;

        public ReplayOutputDockItem()
            : base("replayOutputDockItem")
        {
            host = new ElementHost { Dock = DockStyle.Fill, Child = MainForm.Instance.Views.ReplayOutput.Control };
            Control = host;
        }

        protected override string TitleText => Resources.BlockOutput;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
                host.Dispose();
        }
    }
}
