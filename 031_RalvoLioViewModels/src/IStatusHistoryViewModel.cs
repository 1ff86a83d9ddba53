using System.Collections.ObjectModel;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Defines an interface for visualizing historical status messages and actions taken in the status bar
    /// </summary>
    public interface IStatusHistoryViewModel : IBaseViewModel
    {
        /// <summary>
        /// Command to clear the status history
        /// </summary>
        ICommandViewModel Clear { get; set; }

        /// <summary>
        /// Command to copy the next selection to the clipboard
        /// </summary>
        ICommandViewModel Copy { get; set; }

        /// <summary>
        /// Command that zooms to the current selection
        /// </summary>
        ICommandViewModel Zoom { get; set; }

        /// <summary>
        /// Gets a collection of status items
        /// </summary>
        ObservableCollection<IStatusHistoryItemViewModel> Items { get; }

        /// <summary>
        /// Selects an item in the dealer list. Note this calls a setter in the undo object model, wrap this in a 
        /// Transaction.{Begin/End}Command to generate a new undoable action from calling this function.
        /// </summary>
        /// <br>Owner has to wrap this in a transaction for an undoable action to be generated</br>
        /// <param name="item">Item to select</param>
        void Select(IStatusHistoryItemViewModel item);
        /// <summary>
        /// Partially select an item in the dealer list, a pre-selection as it were. Useful for expandable menu items
        /// that present the selection of the object that caused the message, so you can preview the selection.
        /// </summary>
        /// <param name="item">Item to preview</param>
        void Preview(IStatusHistoryItemViewModel item);

        /// <summary>
        /// Command to show the status history control.
        /// </summary>
        ICommandViewModel History { get; set; }

        /// <summary>
        /// Gets the dynamic status history for the associated undoable action
        /// </summary>
        IDynamicStatusViewModel DynamicStatus { get; }

        /// <summary>
        /// A comand to jump to the next error in the status history (actually cycles the history).
        /// </summary>
        ICommandViewModel NextError { get; set; }
        /// <summary>
        /// A comand to jump to the previous error in the status history (actually cycles the history).
        /// </summary>
        ICommandViewModel PrevError { get; set; }
        /// <summary>
        /// A comand to jump to the next error object in the current selection
        /// </summary>
        ICommandViewModel NextErrorObject { get; set; }
        /// <summary>
        /// A comand to jump to the previous error object in the current selection
        /// </summary>
        ICommandViewModel PrevErrorObject { get; set; }

        /// <summary>
        /// Clears out the current selection and restores any previous selection.
        /// </summary>
        void ClearSelectedItems();
    }
}
