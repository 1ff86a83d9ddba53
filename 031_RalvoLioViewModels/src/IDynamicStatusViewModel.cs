using System.Collections.ObjectModel;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Defines an interface for visualizing historical status messages and actions taken in the status bar
    /// </summary>
    public interface IDynamicStatusViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets a collection of status items
        /// </summary>
        ObservableCollection<IDynamicStatusItemViewModel> Items { get; }

        /// <summary>
        /// Gets/Sets the error/warning filter
        /// </summary>
        MessageFilter MessageFilter { get; set; }

        /// <summary>
        /// Select an item
        /// </summary>
        /// <param name="item">Item to select</param>
        /// <param name="zoom">Zooms to item in view if possible</param>
        void Select(IDynamicStatusItemViewModel item, bool zoom);
        /// <summary>
        /// Pre-select an item to try before actually selecting it
        /// </summary>
        /// <param name="item">Item to pre-select</param>
        void Preview(IDynamicStatusItemViewModel item);
        /// <summary>
        /// Select next item
        /// </summary>
        /// <param name="zoom">Zooms to item in view if possible</param>
        void SelectNext(bool zoom);
        /// <summary>
        /// Select previous item
        /// </summary>
        /// <param name="zoom">Zooms to item in view if possible</param>
        void SelectPrevious(bool zoom);
        /// <summary>
        /// Select next object in current selection
        /// </summary>
        /// <br>Owner has to wrap this in a transaction for an undoable action to be generated</br>
        /// <param name="zoom">Zooms to item in view if possible</param>
        void SelectNextObject(bool zoom);
        /// <summary>
        /// Select previous object in current selection
        /// </summary>
        /// <br>Owner has to wrap this in a transaction for an undoable action to be generated</br>
        /// <param name="zoom">Zooms to item in view if possible</param>
        void SelectPreviousObject(bool zoom);
        /// <summary>
        /// Checks to see if any of the items are failures
        /// </summary>
        /// <returns>true or false</returns>
        bool HasFailures();

        /// <summary>
        /// Checks to see if the selected item has multiple child failures.
        /// </summary>
        /// <returns>True if selected item has multiple failures</returns>
        bool HasSelectedItemWithMultipleFailedObjects();

        /// <summary>
        /// Clears all items
        /// </summary>
        void Clear();

        /// <summary>
        /// Re-calculates the failure flags
        /// </summary>
        void RefreshFailureFlags();
    }
}
