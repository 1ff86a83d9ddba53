/*
 * View model for a flyout group of special results commands that remembers which command was used
 * last. Each property setter calls Notify with the property name only when the value actually
 * changes. Whenever the Group collection is replaced or edited, the view model keeps an OnExecute
 * handler on each command in it. That handler stores the executing command in LastUsed.
 */
using RalvoLio.ViewModels;
using System.Collections.ObjectModel;
using System.Windows;
using System.Collections.Specialized;
using System.Linq;

namespace OblaLio.ViewModels.Overlay
{
    /// <summary>
    /// Special results flyout command group
    /// </summary>
    internal class  SpecialResultsFlyoutGroupViewModel : OverlayBaseViewModel, ISpecialResultsFlyoutGroupViewModel
    {
        public SpecialResultsFlyoutGroupViewModel()
        {
            // Assigned through the setter so that the empty collection gets its CollectionChanged
            // handler from the start.
            Group = new ObservableCollection<ICommandViewModel>();
        }

        VerticalAlignment _VerticalAlignment;

        /// <summary>Identifies the VerticalAlignment property</summary>
        public VerticalAlignment VerticalAlignment
        {
            get { return _VerticalAlignment; }
            set
            {
                if (_VerticalAlignment != value)
                {
                    _VerticalAlignment = value;
                    Notify("VerticalAlignment");
                }
            }
        }

        bool _ShowDetail;

        /// <summary>Identifies the ShowDetail property</summary>
        public bool ShowDetail
        {
            get { return _ShowDetail; }
            set
            {
                if (_ShowDetail != value)
                {
                    _ShowDetail = value;
                    Notify("ShowDetail");
                }
            }
        }

        ObservableCollection<ICommandViewModel> _Group;

        /// <summary>Identifies the Group property</summary>
        /// <remarks>Main Property</remarks>
        public ObservableCollection<ICommandViewModel> Group
        {
            get { return _Group; }
            set
            {
                // The comparison is by reference. Assigning the same collection again does
                // nothing, while a different collection with equal contents still swaps the
                // handlers.
                if (!ReferenceEquals(_Group, value))
                {
                    if (_Group != null)
                    {
                        // Detaches from the outgoing collection so that its commands no longer
                        // update LastUsed.
                        _Group.CollectionChanged -= _Group_CollectionChanged;
                        RemoveHandlers(_Group);
                    }
                    _Group = value;
                    if (_Group != null)
                    {
                        _Group.CollectionChanged += _Group_CollectionChanged;
                        AddHandlers(_Group);
                    }
                    Notify("Group");
                }
            }
        }
        private void AddHandlers(System.Collections.Generic.IEnumerable<ICommandViewModel> group)
        {
            foreach (var command in group)
            {
                command.OnExecute += command_OnExecute;
            }
        }

        private void RemoveHandlers(System.Collections.Generic.IEnumerable<ICommandViewModel> group)
        {
            foreach (var command in group)
            {
                command.OnExecute -= command_OnExecute;
            }
        }

        void command_OnExecute(ICommandViewModel sender)
        {
            // LastUsed raises its own change notification only when a different command from the
            // last one runs.
            LastUsed = sender;
        }

        void _Group_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Commands removed from the collection lose their handler.
            if (e.OldItems != null)
                RemoveHandlers(e.OldItems.Cast<ICommandViewModel>());
            // Removing before adding leaves each command listed once in Group with exactly one
            // subscription. For a newly added command the removal does nothing and the addition
            // subscribes it; for a command already present the pair leaves one handler.
            RemoveHandlers(Group);
            AddHandlers(Group);
        }

        ICommandViewModel _Command;
        public ICommandViewModel Command
        {
            get { return _Command; }
            set
            {
                // Command gets no OnExecute handler, so running it changes LastUsed only if the
                // same command is also in Group.
                if (!ReferenceEquals(_Command, value))
                {
                    _Command = value;
                    Notify("Command");
                }
            }
        }

        ICommandViewModel _LastUsed;

        /// <summary>Identifies the LastUsed property</summary>
        public ICommandViewModel LastUsed
        {
            get { return _LastUsed; }
            set
            {
                if (!ReferenceEquals(_LastUsed, value))
                {
                    _LastUsed = value;
                    Notify("LastUsed");
                }
            }
        }
    }
}
