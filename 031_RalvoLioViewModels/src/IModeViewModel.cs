namespace RalvoLio.ViewModels
{
    /// <summary>
    /// The Mode Overlay object contains one or more views of the current mode (e.g. for a point in space, this is
    /// defined by a point in Sketch mode, a vertex in Plan mode, and the apex of a cone in 3D mode).
    /// </summary>
    public interface IModeViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets the command
        /// </summary>
        ICommandViewModel Command { get; }

        /// <summary>
        /// Gets the text for the control
        /// </summary>
        string Text { get; }

        /// <summary>
        /// Gets the location of the control mode
        /// </summary>
        ModeControlLocation Location { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the control is enabled (interactable)
        /// </summary>
        bool Enabled { get; set; }
    }
}
