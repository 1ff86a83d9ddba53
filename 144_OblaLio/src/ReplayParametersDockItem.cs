using System.Windows.Forms;
using System.Windows.Forms.Integration;
using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// Docked replay parameters: the main window's replay parameters view in a WPF host.
    /// </summary>
    internal class ReplayParametersDockItem : PanelDockItem
    {
        private readonly ElementHost host;

        public ReplayParametersDockItem()
            : base("replayParametersDockItem")
        {
            host = new ElementHost { Dock = DockStyle.Fill, Child = MainForm.Instance.Views.ReplayParameters.Control };
            Control = host;
        }

        protected override string TitleText => Resources.BlockParameters;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
                host.Dispose();
        }
    }
}
