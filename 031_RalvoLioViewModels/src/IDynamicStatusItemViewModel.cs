namespace RalvoLio.ViewModels
{
    ///<summary>Interface representing a dynamic status message (an item tied to a selected item in the <see cref="IDynamicStatusViewModel"/>)</summary>
    public interface IDynamicStatusItemViewModel : IStatusHistoryItemViewModel
    {
        /// <summary>
        /// Selects this item.
        /// </summary>
        /// <param name="zoom">Zoom hint</param>
        void Select(bool zoom);

        /// <summary>
        /// Select next object (if multiple selection).
        /// </summary>
        /// <param name="zoom">Zoom hint</param>
        void SelectNextObject(bool zoom);

        /// <summary>
        /// Select previous object (if multiple selection).
        /// </summary>
        /// <param name="zoom">Zoom hint</param>
        void SelectPreviousObject(bool zoom);

        /// <summary>
        /// Pre-selects this item.
        /// </summary>
        void Preview();

        /// <summary>
        /// Gets a value indicating whether this item is a failure.
        /// </summary>
        bool IsFailMessage { get; }

        /// <summary>
        /// Gets a value indicating whether this item has multiple child failures.
        /// </summary>
        bool HasMultipleObjects { get; }

        /// <summary>
        /// Clears all messages
        /// </summary>
        void Clear();
    }
}
