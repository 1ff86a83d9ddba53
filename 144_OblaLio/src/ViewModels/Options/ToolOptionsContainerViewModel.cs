/*
 * Holds a group of tool options together with layout settings (orientation, indentation, spacing,
 * row and layout-scope flags) and keeps two views of its children in step. SubItems is the
 * editable collection, and each change to it rebuilds Items as a new collection of the same
 * elements cast to IToolOptionsBaseViewModel. The Items setter moves the handler that watches each
 * child's Visible change from the old set to the new one. The group's own Visible then follows its
 * children: it is true while any child is visible.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using RalvoLio.ViewModels.Options;
using OblaLio.Serialization;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Xsd;

using OblaLio.ViewModels;

namespace OblaLio.ViewModels.Options
{
    internal partial class ToolOptionsContainerViewModel : ToolOptionsBaseViewModel, IToolOptionsContainerViewModel, IOptionGroup
    {

        public ICollection<IOption> SubItems { get { return _SubItems; } }
        protected readonly ObservableCollection<IOption> _SubItems = new ObservableCollection<IOption>();

        public ToolOptionsContainerViewModel(Orientation orientation, bool isIndented = false)
        {
            Orientation = orientation;
            Indented = isIndented;
            _SubItems.CollectionChanged += SubItems_CollectionChanged;
        }

        /// <summary>
        /// A vertical container of the given options; elements that have no option (null) are left
        /// out.
        /// </summary>
        protected ToolOptionsContainerViewModel(IEnumerable<IToolOptionsBaseViewModel> items)
            : this(System.Windows.Controls.Orientation.Vertical)
        {
            // Items is set directly here and SubItems stays empty; a later change to SubItems
            // would replace this list with SubItems' contents.
            Items = new ObservableCollection<IToolOptionsBaseViewModel>(items.Where(i => i != null));
        }

        /// <summary>
        /// This constructor and the next skip the orientation constructor, so no CollectionChanged
        /// handler is attached to SubItems and Items starts null.
        /// </summary>
        protected ToolOptionsContainerViewModel(string uiCommandName)

            : base(uiCommandName)
        {
        }
        protected ToolOptionsContainerViewModel(CT_ItemContainer group)
            : base(group.UICommand)
        {
        }

        public ObservableCollection<RalvoLio.ViewModels.Options.IToolOptionsBaseViewModel> Items
        {
            get { return _Items; }
            protected set
            {
                // Acts only on a new reference; assigning the same collection again moves no
                // handlers and raises no notification.
                if(!ReferenceEquals(_Items, value))
                {
                    if(_Items != null)
                    {
                        // Handlers are detached so the old children no longer drive this group's
                        // Visible. Every item must derive from BaseViewModel, or the cast throws
                        // InvalidCastException.
                        foreach(var item in _Items)
                            ((BaseViewModel)item).PropertyChanging -= Item_PropertyChanged;
                    }
                    _Items = value;
                    if(_Items != null)
                    {
                        // Subscribes to PropertyChanging. BaseViewModel.Notify raises it after the
                        // setter has stored the new value, so the handler already reads the
                        // updated Visible.
                        foreach(var item in _Items)
                            ((BaseViewModel)item).PropertyChanging += Item_PropertyChanged;
                    }
                    Notify();
                }
            }
        }
        private ObservableCollection<IToolOptionsBaseViewModel> _Items;

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var propertyName = e.PropertyName;
            // Only Visible matters. Example: with children [false, true] the group is visible;
            // when the second child turns false, the group becomes not visible.
            switch(propertyName)
            {
                case "Visible":
                    Visible = Items.Any(i => i.Visible);
                    break;
                default:
                    break;
            }
        }

        public bool Indented
        {
            get { return _Indented; }
            // The setter is private, so indentation is fixed by the constructor.
            private set
            {
                if(_Indented != value)
                {
                    _Indented = value;
                    Notify();
                }
            }
        }
        private bool _Indented;

        public Orientation Orientation
        {
            get { return _Orientation; }
            set
            {
                if(_Orientation != value)
                {
                    _Orientation = value;
                    Notify();
                }
            }
        }
        private Orientation _Orientation;

        public int ItemSpacing
        {
            get { return _ItemSpacing; }
            set
            {
                if (_ItemSpacing != value)
                {
                    _ItemSpacing = value;
                    Notify();
                }
            }
        }
        private int _ItemSpacing;

        public bool IsLayoutScope
        {
            get { return _IsLayoutScope; }
            set
            {
                if (_IsLayoutScope != value)
                {
                    _IsLayoutScope = value;
                    Notify();
                }
            }
        }
        private bool _IsLayoutScope;

        public bool IsRow
        {
            get { return _IsRow; }
            set
            {
                if(_IsRow != value)
                {
                    _IsRow = value;
                    Notify();
                }
            }
        }
        private bool _IsRow;



        private void SubItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // Runs on every add, remove or replace. Example: adding a third option builds a new
            // Items of three elements, which moves the handlers and notifies. Every element must
            // implement IToolOptionsBaseViewModel, or the cast throws while the copy is built.
            Items = new ObservableCollection<RalvoLio.ViewModels.Options.IToolOptionsBaseViewModel>(SubItems.Cast<IToolOptionsBaseViewModel>());
        }

    }
}
