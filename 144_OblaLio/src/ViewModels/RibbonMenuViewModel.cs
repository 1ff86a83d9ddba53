using System.Collections.ObjectModel;
using OblaLio.ViewModels.Options;
using OblaLio.Xsd;
using RalvoLio.ViewModels;
using OblaLio.Journal;
using OblaLio.Options;
using System.Windows;
using OblaLio.DesignWindow;
using OblaLio.FileDialog;
using OblaLio.Graphics;
using OblaLio.Core.Database;
using OblaLio.Xsd.Interfaces;
using OblaLio.ProgressTracking;
using OblaLio.UserInterface;
using OblaLio.Xsd.OblaLio;
using OblaLio.UICommands;
using OblaLio.Scripting;

namespace OblaLio.ViewModels {
    class RibbonMenuViewModel : ToolOptionsBaseViewModel, IRibbonMenuViewModel
    {
        /// <summary>
        /// Runs once per application domain before first use, so the "RibbonMenuRoot" command
        /// exists before any instance looks up commands.
        /// </summary>
        static RibbonMenuViewModel()
        {

            UICommandHelper.CreateTemporaryCommand("RibbonMenuRoot", "File", null, null, "Select");
        }

        ObservableCollection<IRibbonSubMenuViewModel> _SubMenus;
        public ObservableCollection<IRibbonSubMenuViewModel> SubMenus 
        {
            get { return _SubMenus; }
            // Private setter; replacing the collection raises "SubMenus" so bindings move to the
            // new instance, while same-reference assignments stay silent.
            private set { if (_SubMenus != value) { _SubMenus = value; Notify("SubMenus"); } }
        }

        public IToolOptionsContainerViewModel Footer { get; private set; }
    }
}
