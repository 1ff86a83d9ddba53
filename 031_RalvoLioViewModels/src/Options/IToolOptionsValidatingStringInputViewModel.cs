namespace RalvoLio.ViewModels.Options
{
    /// <summary>
    /// Represents an interface for String entry.
    /// </summary>
    public interface IToolOptionsValidatingStringInputViewModel : IToolOptionsValidatingInputViewModel
    {
        /// <summary>
        /// Gets a value indicating whether this instance is user modified.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is user modified; otherwise, <c>false</c>.
        /// </value>
        bool IsUserModified { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is default.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is default; otherwise, <c>false</c>.
        /// </value>
        bool IsDefault { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is showing the default watermark.
        /// </summary>
        bool ShowDefaultWatermark { get; }

        /// <summary>
        /// Gets the display text for the default watermark.
        /// </summary>
        string WatermarkDisplayText { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is read only.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        bool ReadOnly { get; set; }
    }
}
