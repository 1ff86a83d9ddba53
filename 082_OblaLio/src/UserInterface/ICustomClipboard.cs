namespace OblaLio.UserInterface
{
    /// <summary>
    /// Command interface for accessing the local clip board
    /// </summary>
    public interface ICustomClipboard
    {
        /// <summary>
        /// Returns true if there is a selection that can be copied to the local clipboard
        /// </summary>
        bool HasSelection { get; }

        /// <summary>
        /// Returns true if there is a valid local clipboard that can be pasted into the model
        /// </summary>
        bool HasClipboard { get; }

        /// <summary>
        /// Copy the current user selection to the clip board
        /// </summary>
        void CopyToClipboard();

        /// <summary>
        /// Cut the current user selection to the clip board
        /// </summary>
        void CutToClipboard();

        /// <summary>
        /// Paste from the clip board to the model
        /// </summary>
        void PasteFromClipboard();
    }
}
