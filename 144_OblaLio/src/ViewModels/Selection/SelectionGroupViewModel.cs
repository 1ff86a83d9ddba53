/*
 * Models one group of evaluations in the selection panel: either the live current selection or a
 * saved copy of it. Assigning Evals rebuilds Items with one item view model per evaluation, or
 * clears Items for null. Remove and Save hand the group to its parent collection. Select makes the
 * group's evaluations the active window's selection, and Copy builds the new group the parent
 * stores when saving.
 */
using RalvoLio.ViewModels.Selection;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace OblaLio.ViewModels.Selection
{
    class SelectionGroupViewModel : BaseViewModel, ISelectionGroupViewModel
    {
        public SelectionGroupViewModel(ISelectionGroupsViewModel parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Parent collection that owns this group; Remove and Save act on it.
        /// </summary>
        ISelectionGroupsViewModel parent;

        bool _IsSaved;
        public bool IsSaved
        {
            get => _IsSaved;
            set
            {
                if (_IsSaved != value)
                {
                    _IsSaved = value;
                    Notify("IsSaved");
                }
            }
        }

        ICollection<IEvaluation> _Evals;
        public ICollection<IEvaluation> Evals
        {
            get => _Evals;
            // Items is rebuilt only when a different collection instance is assigned, so changes
            // inside the same collection are not reflected. New item view models are created each
            // time, so previewing state on the old items is not kept.
            set
            {
                if (_Evals != value)
                {
                    _Evals = value;

                    if (value != null)
                    {
                        Items = new ObservableCollection<ISelectionGroupItemViewModel>(value.Select(v => new SelectionGroupItemViewModel(v)));
                    }
                    else
                    {
                        Items = null;
                    }
                }
            }
        }

        ObservableCollection<ISelectionGroupItemViewModel> _Items;
        public ObservableCollection<ISelectionGroupItemViewModel> Items
        {
            get => _Items;
            private set
            {
                if (_Items != value)
                {
                    _Items = value;
                    Notify("Items");
                }
            }
        }

        bool _Previewing;
        public bool Previewing
        {
            get => _Previewing;
            set
            {
                if (_Previewing != value)
                {
                    _Previewing = value;
                    Notify("Previewing");
                }
            }
        }

        bool _Renaming;
        public bool Renaming
        {
            get => _Renaming;
            set
            {
                if (_Renaming != value)
                {
                    _Renaming = value;
                    Notify("Renaming");
                }
            }
        }

        string _Text;
        public string Text
        {
            get => _Text;
            set
            {
                if (_Text != value)
                {
                    _Text = value;
                    Notify("Text");
                }
            }
        }

        /// <summary>
        /// Starts true, so a new group is shown until the parent decides otherwise.
        /// </summary>
        bool _Visible = true;
        public bool Visible
        {
            get => _Visible;
            set
            {
                if (_Visible != value)
                {
                    _Visible = value;
                    Notify("Visible");
                }
            }
        }

        public void Remove()
        {
            parent.RemoveGroup(this);
        }

        public void Save()
        {
            parent.SaveGroup(this);
        }

        /// <summary>
        /// Does nothing without an active window and root context. A group with null Evals selects
        /// nothing by assigning an empty list. ToList hands over a new list, so later changes to
        /// the window's selection do not alter Evals.
        /// </summary>
        public void Select()
        {
            if (InteractionWindow.ActiveWindow != null && InteractionWindow.ActiveWindow.RootContext != null)
            {
                if (Evals != null)
                {
                    InteractionWindow.ActiveWindow.RootContext.Selection = Evals.ToList();
                }
                else
                {
                    InteractionWindow.ActiveWindow.RootContext.Selection = new List<IEvaluation>();
                }
            }
        }

        /// <summary>
        /// The copy shares the parent and text but takes its own list of evaluations, so the saved
        /// group is unaffected when the current selection's Evals is reassigned. It starts visible
        /// and is not marked saved; the caller sets that.
        /// </summary>
        public ISelectionGroupViewModel Copy()
        {
            return new SelectionGroupViewModel(parent)
            {
                Visible = true,
                Evals = Evals.ToList(),
                Text = Text,
            };
        }
    }
}
