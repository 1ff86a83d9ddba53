namespace RalvoLio.ViewModels.Script
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Represents a view model for the smart variable modal.
    /// </summary>
    public interface IScriptEditorSmartVariableViewModel : IBaseViewModel
    {
        /// <summary>
        /// The action command run when the window is closed.
        /// </summary>
        Action FormClose { get; set; }

        /// <summary>
        /// The text in the title bar of the modal.
        /// </summary>
        string Title { get; }

        /// <summary>
        /// The text in the footer of the modal.
        /// </summary>
        string ResultsDescription { get; }

        /// <summary>
        /// A list view model for all of the criteria.
        /// </summary>
        ObservableCollection<IScriptEditorSmartVariableCriteriaViewModel> Criteria { get; }

        /// <summary>
        /// A list view model for all of the results.
        /// </summary>
        ObservableCollection<IScriptEditorSmartVariableResultViewModel> Results { get; }

        /// <summary>
        /// Which criteria have been accepted by a listener.
        /// </summary>
        IList<object> AcceptanceCriteria { get; set; }

        /// <summary>
        /// The criterion which the criteria collection belongs to.
        /// </summary>
        object Criterion { get; set; }

        /// <summary>
        /// Can be called by the listener to open the parent form (i.e. the form which instantiated this window).
        /// </summary>
        void OpenParent();

        /// <summary>
        /// Can be called by the listener to highlight the parent (i.e. the form which instantiated this window).
        /// </summary>
        void HighlightParent();

        /// <summary>
        /// Removes any highlight from the current selection (usually used when clicking off of a result).
        /// </summary>
        void UnHighlight();

        /// <summary>
        /// Can be called by the listener to open an internal form, given its underlying items and name.
        /// </summary>
        void OpenInternal(IEnumerable<object> internalVariables, string name);

        /// <summary>
        /// Can be called by the listener to highlight an internal form, given its underlying items.
        /// </summary>
        void HighlightInternal(IEnumerable<object> internalVariables);

        /// <summary>
        /// Can be called by the listener to restore the result to its non-highlighted state.
        /// </summary>
        void Restore();
    }
}
