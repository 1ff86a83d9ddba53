using System.Windows.Forms;
using System.Windows.Forms.Integration;
using OblaLio.Properties;
using OblaLio.ViewModels.Script;

namespace OblaLio
{
    /// <summary>
    /// Docked replay (feature track) editor: the main window's replay editor view in a WPF host,
    /// over the one feature track editor view model.
    /// </summary>
    internal class ReplayEditorDockItem : PanelDockItem
    {
        private readonly ElementHost host;

        public ReplayEditorDockItem()
            : base("replayEditorDockItem")
        {
            host = new ElementHost { Dock = DockStyle.Fill, Child = MainForm.Instance.Views.ReplayEditor.Control };
            Control = host;
        }

        public FeatureTrackEditorViewModel ViewModel => FeatureTrackEditorViewModel.Instance;

        /// <summary>Tells the view model that the replay opens (true) or closes.</summary>
        public void OnOpenClose(bool open)
        {
            ViewModel.OnReplayOpenClose(open);
        }

        protected override string TitleText => Resources.ReplayEditorDockItemTitle;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
                host.Dispose();
        }
    }
}
