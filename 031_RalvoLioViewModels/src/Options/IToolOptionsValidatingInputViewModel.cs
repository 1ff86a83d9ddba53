namespace RalvoLio.ViewModels.Options
{
    using System;

    /// <summary>
    /// Defines the preview events that happen as a result of validation.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="action">Amount of preview (basic or advanced).</param>
    public delegate void ValidatingInputPreviewEvent(IToolOptionsValidatingInputViewModel sender, PreviewAction action);

    /// <summary>
    /// Represents an interface for ValidatingInput entry.
    /// </summary>
    public interface IToolOptionsValidatingInputViewModel : IToolOptionsBaseViewModel
    {
        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has conflicts.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has conflicts; otherwise, <c>false</c>.
        /// </value>
        bool HasConflicts { get; set; }

        /// <summary>
        /// Gets or sets the conflict hint.
        /// </summary>
        string ConflictHint { get; set; }

        /// <summary>
        /// Event which allows consumers to override the validation behavior of internal controls.
        /// </summary>
        event EventHandler<ValidationEventArgs> ValidateText;

        /// <summary>
        /// Validates the text.
        /// </summary>
        /// <returns>Whether or not the validation was successful.</returns>
        /// <exception cref="InvalidOperationException">Raised if the value is not valid.</exception>
        new bool Validate();

        /// <summary>
        /// Gets or sets a value indicating whether this instance is previewing.
        /// </summary>
        bool Previewing { get; set; }

        /// <summary>
        /// Event that fires when a control should preview itself.
        /// </summary>
        event ValidatingInputPreviewEvent OnPreview;
    }
}
