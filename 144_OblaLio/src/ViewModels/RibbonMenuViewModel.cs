/*
 * View model for the ribbon application menu, with sub-menus and a footer. The static constructor
 * creates the temporary RibbonMenuRoot command once, before the type is first used.
 */
using System.Collections.ObjectModel;
using OblaLio.ViewModels.Options;
using OblaLio.Xsd;
using RalvoLio.ViewModels;
using OblaLio.Journal;
using System.Windows;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using OblaLio.Scripting;
using RalvoLio.ViewModels.Options;

namespace OblaLio.ViewModels {
    /// <summary>
    /// With no constructor of its own it uses the parameterless base, so no command name is
    /// resolved.
    /// </summary>
    class RibbonMenuViewModel : ToolOptionsBaseViewModel, IRibbonMenuViewModel
    {
        static RibbonMenuViewModel()
        {

            UICommandHelper.CreateTemporaryCommand("RibbonMenuRoot", "File", null, null, "Select");
        }

        ObservableCollection<IRibbonSubMenuViewModel> _SubMenus;
        public ObservableCollection<IRibbonSubMenuViewModel> SubMenus 
        {
            get { return _SubMenus; }
            private set { if (_SubMenus != value) { _SubMenus = value; Notify("SubMenus"); } }
        }

        public IToolOptionsContainerViewModel Footer { get; private set; }
    }
}
