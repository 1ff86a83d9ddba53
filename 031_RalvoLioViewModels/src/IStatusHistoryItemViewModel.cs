namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Defines an interface for status history widget representing a single historical message.
    /// </summary>
    public interface IStatusHistoryItemViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets the message
        /// </summary>
        string Message { get; }

        ///<summary>Gets the time</summary>
        System.DateTime Time { get; }

        /// <summary>
        /// Gets the image to use
        /// </summary>
        System.Windows.Media.ImageSource Image { get; }

        /// <summary>
        /// Gets the image key to use
        /// </summary>
        string ImageKey { get; }

        /// <summary>
        /// Gets the type of status
        /// </summary>
        StatusHistoryItemType Type { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this item is visible
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Gets the associated selection (if any) of items with this status.
        /// </summary>
        string Selection { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the item is Selected.
        /// </summary>
        bool Selected { get; set; }

        /// <summary>
        /// Gets a value indicating whether the item is visible and part of the Active Window.
        /// </summary>
        /// <remarks>When <see cref="Visible"/> is false, the item could be part of the ActiveWindow but not visible
        /// because it does not meet the filtering requirements (e.g. should only display errors).</remarks>
        bool InActiveWindow { get; }
    }
}
