/*
 * Holds the selection groups shown in the panel: the live CurrentSelection group plus saved copies
 * placed before it. On a selection change, the current group takes the window's selection as text
 * and evaluations. It hides itself when the selection is empty or a group with the same
 * evaluations already exists. Saving inserts a copy in front of the current group and hides the
 * current group until the next selection change.
 */
using RalvoLio.ViewModels.Selection;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace OblaLio.ViewModels.Selection
{
    class SelectionGroupsViewModel : BaseViewModel, ISelectionGroupsViewModel
    {
        private readonly WatchSelection watchSelection;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                watchSelection.Dispose();
            }
        }

        void SelectionChanged(object sender, System.EventArgs args)
        {
            if (InteractionWindow.ActiveWindow != null && InteractionWindow.ActiveWindow.RootContext != null)
            {
                var selection = InteractionWindow.ActiveWindow.RootContext.Selection;
                CurrentSelection.Text = NameHelper.CreateList(selection, false);
                CurrentSelection.Evals = selection.ToList();
                // Groups are compared by evaluation order, so the same evaluations in a different
                // order count as a new selection and keep the current group visible.
                CurrentSelection.Visible = selection.Any() && !Groups.Any(g => g != CurrentSelection &&
                                                                         ((SelectionGroupViewModel)g).Evals.SequenceEqual(CurrentSelection.Evals));
            }
        }

        readonly SelectionGroupViewModel CurrentSelection;

        public void SaveGroup(ISelectionGroupViewModel group)
        {
            var newGroup = group.Copy();
            newGroup.IsSaved = true;
            // Inserting at the current group's index places the saved copy directly before it.
            Groups.Insert(Groups.IndexOf(CurrentSelection), newGroup);
            CurrentSelection.Visible = false;
        }

        public void RemoveGroup(ISelectionGroupViewModel group)
        {
            Groups.Remove(group);
        }

        private ObservableCollection<ISelectionGroupViewModel> _Groups;
        public ObservableCollection<ISelectionGroupViewModel> Groups
        {
            get => _Groups;
            set
            {
                if (_Groups != value)
                {
                    _Groups = value;
                    Notify("Groups");
                }
            }
        }
    }
}
