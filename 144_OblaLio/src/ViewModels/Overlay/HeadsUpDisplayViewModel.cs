using RalvoLio.ViewModels;
using System.Collections.ObjectModel;

namespace OblaLio.ViewModels.Overlay
{
    /// <summary>
    /// The implementation of IHeadsUpDisplayViewModel for the OblaLio's immersive UI.
    /// </summary>
    internal class HeadsUpDisplayViewModel : OverlayBaseViewModel, IHeadsUpDisplayViewModel
    {
        /// <summary>
        /// The guides are fixed at construction and cannot be replaced afterwards.
        /// </summary>
        public HeadsUpDisplayViewModel(IToolGuidesViewModel guides)
        {
            ToolGuides = guides;
        }

        private ICommandViewModel _ActiveTool;
        /// <summary>
        /// Gets or sets the currently active tool.
        /// </summary>
        /// <value>
        /// The currently active tool.
        /// </value>
        public ICommandViewModel ActiveTool
        {
            get { return _ActiveTool; }
            set
            {
                // Reference check: only a different command instance notifies.
                if (_ActiveTool != value)
                {
                    _ActiveTool = value;
                    Notify("ActiveTool");
                }
            }
        }

        private ObservableCollection<ICommandViewModel> _MiniTools;
        /// <summary>
        /// Gets or sets the collection of mini tools.
        /// </summary>
        /// <value>
        /// The collection of mini tools.
        /// </value>
        public ObservableCollection<ICommandViewModel> MiniTools
        {
            get { return _MiniTools; }
            set
            {
                // Notifies only when the collection itself is replaced; item changes inside it are
                // left to the collection's own events.
                if (_MiniTools != value)
                {
                    _MiniTools = value;
                    Notify("MiniTools");
                }
            }
        }

        public IToolGuidesViewModel ToolGuides { get; private set; }
    }
}
