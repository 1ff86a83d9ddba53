namespace RalvoLio.ViewModels.Status
{
    /// <summary>
    /// Interface to a Remote TaskView Model.
    /// </summary>
    public interface IRemoteTaskViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <value>The text.</value>
        string Text { get; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        string Status { get; set; }

        /// <summary>
        /// Used to signal that a particular remote task is disabled.
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Selects this instance.
        /// </summary>
        void Select();
    }
}
