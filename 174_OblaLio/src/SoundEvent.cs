namespace OblaLio
{
    /// <summary>
    /// Possible events that have sounds in the application.
    /// </summary>
    public enum SoundEvent
    {
        /// <summary>
        /// Moving the cursor over something in the main view with the Select tool.
        /// </summary>
        PreselectionChanged,

        /// <summary>
        /// Changing the item selection.
        /// </summary>
        SelectionChanged,

        /// <summary>
        /// Completing loading a document.
        /// </summary>
        BackgroundLoadingCompleted,

        /// <summary>
        /// Opening or refreshing a document.
        /// </summary>
        DocumentCompleted,

        /// <summary>
        /// Starting an animated view change.
        /// </summary>
        ViewChangeStart,

        /// <summary>
        /// Ending an animated view change.
        /// </summary>
        ViewChangeEnd,

        /// <summary>
        /// Dragging begins in the main view.
        /// </summary>
        DragStart,

        /// <summary>
        /// Dragging ends in the main view.
        /// </summary>
        DragEnd,

        /// <summary>
        /// Starting a command's animated view change in the main view.
        /// </summary>
        CommandStart,

        /// <summary>
        /// Ending a command's animated view change in the main view.
        /// </summary>
        CommandEnd
    }
}
