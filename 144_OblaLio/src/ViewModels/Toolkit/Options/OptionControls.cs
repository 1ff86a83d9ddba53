/*
 * Defines option view models that build their displayed child collections from sub-item lists. The
 * dropdown slider only passes its arguments to its base. The split button rebuilds its Options
 * collection from SubItems on every change, and opens itself on execute when AutoExpandOnClick is
 * set. The rollover container keeps two lists, persistent and expandable, and wraps each one in a
 * fresh MelmedexOptionContainerViewModel whenever it changes. It derives its own Visible from
 * whether any persistent item is visible, and follows each such item's Visible changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using OblaLio.Journal;
using OblaLio.Numeric;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Options;
using Path = System.IO.Path;
using Enumerable = System.Linq.Enumerable;
using Canvas = System.Windows.Controls.Canvas;
using OblaLio.Geometry;

namespace OblaLio.ViewModels.Toolkit.Options
{
    internal class MelmedexOptionDropdownSliderViewModel : MelmedexOptionDropdownSliderViewModelBase
    {
        /// <summary>
        /// Passes the journal action name and the active-state source to the base class unchanged.
        /// </summary>
        public MelmedexOptionDropdownSliderViewModel(string journalActionName, IHasIsActive hasIsActive) : base(journalActionName, hasIsActive)
        {
        }
    }

    /// <summary>
    /// A command button with a dropdown of sub options. Expanded, Options, Orientation,
    /// CaratPosition and ImageSource notify through SetProperty, while the remaining settings are
    /// plain auto-properties.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Dispose pattern not used but defined for interface")]
    internal class MelmedexOptionSplitButtonViewModel : MelmedexOptionButtonBaseViewModel, IOptionSplitButtonViewModel, IDropdownButtonOption, IOptionGroup
    {
        private readonly ObservableCollection<IOption> _SubItems;
        private ObservableCollection<IOptionBaseViewModel> _options;
        private OptionLayoutOrientation _orientation;
        private OptionLayoutPosition _caratPosition;
        private bool _expanded;

        public MelmedexOptionSplitButtonViewModel(string commandName, bool showText = false, bool showImage = true, bool hideOnDisabled = false)
            : base(commandName, showText, showImage, hideOnDisabled)
        {
            _SubItems = new ObservableCollection<IOption>();
            _SubItems.CollectionChanged += _SubItems_CollectionChanged;
        }

        private void _SubItems_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // A new collection replaces Options on each change, and an empty list sets it to null.
            // Every sub item must also implement IOptionBaseViewModel, or Cast throws while the
            // new collection is filled.
            Options = SubItems.Any() ? new ObservableCollection<IOptionBaseViewModel>(SubItems.Cast<IOptionBaseViewModel>()) : null;
        }

        public bool Expanded
        {
            get { return _expanded; }
            set { SetProperty(ref _expanded, value); }
        }

        public ICollection<IOption> SubItems => _SubItems;

        public void ClosePopup()
        {
        }

        public bool AutoExpandOnClick { get; set; }

        public ObservableCollection<IOptionBaseViewModel> Options
        {
            get => _options;
            set => SetProperty(ref _options, value);
        }

        public OptionLayoutOrientation Orientation
        {
            get { return _orientation; }
            set { SetProperty(ref _orientation, value); }
        }

        public OptionLayoutPosition CaratPosition
        {
            get { return _caratPosition; }
            set { SetProperty(ref _caratPosition, value); }
        }

        public OptionPlacementMode DropdownPlacement { get; set; }

        public bool StaysOpen { get; set; }

        protected override void OnExecute(UICommand command)
        {
            // Execution only opens the dropdown and never closes it; without AutoExpandOnClick it
            // does nothing.
            if (AutoExpandOnClick)
                Expanded = true;
        }
        public OptionButtonTextType ButtonTextType { get; set; }

        public bool ReadOnly { get; set; }

        private object _imageSource;

        public object ImageSource
        {
            get => _imageSource;
            set => SetProperty(ref _imageSource, value);
        }
    }

    internal class MelmedexOptionRolloverContainerViewModel : OptionRolloverContainerViewModel, IRolloverOptionGroup
    {
        private readonly ObservableCollection<IOption> _ExpandableSubItems;
        private readonly ObservableCollection<IOption> _SubItems;
        /// <summary>
        /// Snapshot of SubItems whose items currently have OptionPropertyChanged attached; it is
        /// kept so the handler can be detached when the list changes.
        /// </summary>
        private ObservableCollection<IOptionBaseViewModel> _persistent;
        private ObservableCollection<IOptionBaseViewModel> _expandable;

        public MelmedexOptionRolloverContainerViewModel()
        {
            _SubItems = new ObservableCollection<IOption>();
            _SubItems.CollectionChanged += SubItemsCollectionChanged;
            _ExpandableSubItems = new ObservableCollection<IOption>();
            _ExpandableSubItems.CollectionChanged += ExpandableSubItemsCollectionChanged;
        }

        private void OptionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change to any child's Visible recomputes the container's own visibility, which is
            // true when at least one persistent item is visible.
            if (e.PropertyName == nameof(Visible))
            {
                Visible = _persistent.Any(o => o.Visible);
            }
        }

        private void SubItemsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Handlers are detached from the previous snapshot first, so items removed from
            // SubItems stop updating this container.
            if (_persistent != null)
            {
                foreach (IOptionBaseViewModel op in _persistent)
                {
                    op.PropertyChanged -= OptionPropertyChanged;
                }
            }

            _persistent = new ObservableCollection<IOptionBaseViewModel>(SubItems.Cast<IOptionBaseViewModel>());
            // A new container is built on each change, so a reference to the previous
            // PersistentOption no longer reflects the list.
            PersistentOption = new MelmedexOptionContainerViewModel { Options = _persistent };
            if (_persistent != null)
            {
                foreach (IOptionBaseViewModel op in _persistent)
                {
                    op.PropertyChanged += OptionPropertyChanged;
                }
            }

            // An empty list hides the container, since Any over no items is false.
            Visible = _persistent.Any(o => o.Visible);
        }

        private void ExpandableSubItemsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // The expandable list is rebuilt the same way, but unlike the persistent one, its
            // items' visibility is not tracked.
            _expandable = new ObservableCollection<IOptionBaseViewModel>(ExpandableSubItems.Cast<IOptionBaseViewModel>());
            ExpandableOption = new MelmedexOptionContainerViewModel { Options = _expandable };
        }
        public string CommandName => null;

        protected override void
            OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Raises ExpandChanged when a property named Expanded is reported through this
            // override.
            if (propertyName == "Expanded")
            {
                ExpandChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public ICollection<IOption> ExpandableSubItems => _ExpandableSubItems;

        private string _hint;
        public string Hint
        {
            get { return _hint; }
            set
            {
                if (_hint != value)
                {
                    _hint = value;
                    if (!string.IsNullOrEmpty(_hint))
                    {
                        ToolTip = new MelmedexOptionToolTipViewModel { Text = _hint };
                    }
                    else
                    {
                        ToolTip = null;
                    }
                }
            }
        }

        public ICollection<IOption> SubItems => _SubItems;

        public event EventHandler ExpandChanged;

        public void Dispose()
        {
        }
    }

}
