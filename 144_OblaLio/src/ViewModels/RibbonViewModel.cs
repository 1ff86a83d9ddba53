/*
 * Builds the ribbon's tab view models from custom UI XML and keeps tabs that belong to a tab group
 * in step with that group's UI command. AddTab deserializes the XML and records each tab group,
 * subscribing to the group command's Update event. It then creates a view model for every tab,
 * adding it to Tabs and, when the tab names a group, to that group's member list. The Update
 * handler reads the member list only when it fires, so tabs added by later AddTab calls are
 * covered too. The other properties raise change notifications only when their value actually
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

using OblaLio.UICommands;
using OblaLio.Xsd;
using OblaLio.ViewModels.Options;
using OblaLio.ViewModels.Ribbon;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Options;


namespace OblaLio.ViewModels
{
    internal class RibbonViewModel : ToolOptionsBaseViewModel, IRibbonViewModel, IXmlRibbon
    {
        /// <summary>
        /// Tab groups keyed by id; a later group with the same id replaces the earlier entry.
        /// </summary>
        private readonly Dictionary<string, CT_TabGroup> _TabGroups;
        /// <summary>
        /// Tabs per group id, filled as tabs are parsed; an id may collect members before, or
        /// without, a matching group definition.
        /// </summary>
        private readonly Dictionary<string, List<RibbonTabViewModel>> _TabGroupMembers;

        public void AddTab(string xml)
        {
            var customui = XsdDeserializer.Deserialize<CT_CustomUI>(xml);
            // The parsed document's item must be a ribbon element, since the as-cast yields null
            // for any other type.
            var ribbon = customui.Item as CT_Ribbon;
            if (ribbon.tabGroups is not null)
            {
                foreach (var group in ribbon.tabGroups)
                {
                    _TabGroups[group.id] = group;
                    var groupCommand = UICommandManager.Instance.GetUICommand(group.UICommand);
                    // Each call subscribes a new handler, so defining the same group id in two
                    // AddTab calls leaves two handlers on the command. Example: a group g1 and two
                    // tabs naming g1; when g1's command raises Update, both tabs copy its Visible
                    // and Enabled and take its Text as their group name.
                    groupCommand.Update += (sender, args) =>
                    {
                        if (_TabGroupMembers.ContainsKey(group.id))
                        {
                            foreach (var member in _TabGroupMembers[group.id])
                            {
                                member.Visible = groupCommand.Visible;
                                member.Enabled = groupCommand.Enabled;
                                member.TabGroupName = groupCommand.Text;
                            }
                        }
                    };
                }
            }
            foreach (var xmltab in ribbon.tabs)
            {
                var tab = new RibbonTabViewModel(xmltab);
                // Tabs without a group name go only into Tabs and never follow a group command.
                if (!string.IsNullOrEmpty(xmltab.tabGroup))
                {
                    if (!_TabGroupMembers.ContainsKey(xmltab.tabGroup))
                    {
                        _TabGroupMembers[xmltab.tabGroup] = [];
                    }
                    _TabGroupMembers[xmltab.tabGroup].Add(tab);
                }
                Tabs.Add(tab);
            }
        }

        private bool _Expanded;
        public bool Expanded
        {
            get { return _Expanded; }
            set
            {
                if (_Expanded != value)
                {
                    _Expanded = value;
                    Notify("Expanded");
                }
            }
        }

        public ICommandViewModel Help { get; private set; }


        private ObservableCollection<IRibbonTabViewModel> _Tabs;
        public ObservableCollection<IRibbonTabViewModel> Tabs
        {
            get { return _Tabs; }
            private set
            {
                if (_Tabs != value)
                {
                    _Tabs = value;
                    Notify("Tabs");
                }
            }
        }

        private IRibbonMenuViewModel _Menu;
        public IRibbonMenuViewModel Menu
        {
            get { return _Menu; }
            set
            {
                if (_Menu != value)
                {
                    _Menu = value;
                    Notify("Menu");
                }
            }
        }

        public event EventHandler VisibleChanged;

        /// <summary>
        /// Turns a change of the property named Visible on the sender into a VisibleChanged event
        /// raised with this view model as sender; other property names are ignored.
        /// </summary>
        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == "Visible" && VisibleChanged is not null)
            {
                VisibleChanged(this, new EventArgs());
            }
        }

        #region IToolOptionsBaseViewModel

        private IToolOptionsContainerViewModel _Options;

        public IToolOptionsContainerViewModel Options
        {
            get => _Options;
            set
            {
                if (_Options != value)
                {
                    _Options = value;
                    Notify("Options");
                }
            }
        }

        #endregion
    }
}
