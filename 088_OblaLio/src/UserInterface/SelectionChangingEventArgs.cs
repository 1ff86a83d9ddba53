using System.ComponentModel;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Data of a window's SelectionChanging event, raised before a selection is applied.
    /// Handlers may edit NewSelections, or set Cancel to keep the current selection.
    /// </summary>
    public class SelectionChangingEventArgs : CancelEventArgs
    {
        private readonly SelectionAction originator;
        private readonly UserInputSelectionMethod selectionMethod;
        private readonly SelectionPointSet newSelections;
        private readonly SelectionPointSet oldSelections;
        private readonly bool isReplace;

        public SelectionChangingEventArgs(SelectionAction originator, UserInputSelectionMethod selectionMethod,
            SelectionPointSet newSelections, SelectionPointSet oldSelections, bool isReplace)
        {
            this.originator = originator;
            this.selectionMethod = selectionMethod;
            this.newSelections = newSelections;
            this.oldSelections = oldSelections;
            this.isReplace = isReplace;
        }

        public SelectionAction Originator
        {
            get { return originator; }
        }

        /// <summary>
        /// How the user made the selection (click, pickbox, paint...).
        /// </summary>
        public UserInputSelectionMethod SelectionMethod
        {
            get { return selectionMethod; }
        }

        /// <summary>
        /// The selection about to be applied; handlers may change its members.
        /// </summary>
        public SelectionPointSet NewSelections
        {
            get { return newSelections; }
        }

        public SelectionPointSet OldSelections
        {
            get { return oldSelections; }
        }

        /// <summary>
        /// Whether the new selection replaces the old one rather than adding to it.
        /// </summary>
        public bool IsReplace
        {
            get { return isReplace; }
        }
    }
}
