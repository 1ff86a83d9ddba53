/*
 * View model for one ribbon tab built from a CT_Tab and bound to the tab's UI command through the
 * base class. Its Text follows the command's text on each command update. It also holds an
 * observable list of groups that Clear empties. Order index, group name and selection are plain
 * notifying properties.
 */
using System.Collections.ObjectModel;
using OblaLio.ViewModels.Options;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Options;
using OblaLio.UICommands;
using OblaLio.Xsd;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Geometry;
using OblaLio.Journal;

namespace OblaLio.ViewModels {
    class RibbonTabViewModel : ToolOptionsBaseViewModel, IRibbonTabViewModel
    {
        public const string IdSuffix = "RibbonTabItem";
        readonly CT_Tab tab;

        public ObservableCollection<IToolOptionsGroupViewModel> Groups { get; private set; }

        /// <summary>
        /// A tab of the ribbon markup, following its command; it starts with no groups.
        /// </summary>
        public RibbonTabViewModel(CT_Tab tab)
            : base(tab.UICommand)
        {
            this.tab = tab;
            Groups = new ObservableCollection<IToolOptionsGroupViewModel>();
        }

        int _OrderIndex;
        public int OrderIndex
        {
            get { return _OrderIndex; }
            set { if (_OrderIndex != value) { _OrderIndex = value; Notify("OrderIndex"); } }
        }

        string _TabGroupName;
        public string TabGroupName
        {
            get { return _TabGroupName; }
            set { if (_TabGroupName != value) { _TabGroupName = value; Notify("TabGroupName"); } }
        }

        string _Text;
        public string Text
        {
            get { return _Text; }
            set { if (_Text != value) { _Text = value; Notify("Text"); } }
        }

        bool _Selected;
        public bool Selected
        {
            get { return _Selected; }
            set { if (_Selected != value) { _Selected = value; Notify("Selected"); } }
        }

        /// <summary>
        /// Only Updated events reach this hook. The base constructor's first Update does not call
        /// it, so Text stays null until the first command update.
        /// </summary>
        protected override void CommandUpdated(UICommand sender)
        {
            Text = sender.Text;
        }

        public void Clear()
        {
            // Empties only the groups; text, order and selection are kept.
            Groups.Clear();
        }
    }
}
