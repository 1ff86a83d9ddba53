using RalvoLio.ViewModels.Generic;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Represents status progress.
    /// </summary>
    public interface IStatusProgressViewModel : IBaseThreadedViewModel
    {
        /// <summary>
        /// Gets or sets the progress value in percentage (e.g. out of 100). Set this to -1 for animating progress when the progress value is indeterminant.
        /// </summary>
        int Value { get; set; }

        /// <summary>
        /// Gets or sets a message for the progress bar (e.g. a non-blocking way to show a progress dialog)
        /// </summary>
        string Message { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the progress bar should be visible.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Gets or sets the progress bar skin color.
        /// </summary>
        AppearanceSkinKey SkinId { get; set; }
    }
}
