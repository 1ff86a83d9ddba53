namespace OblaLio.Api.V19
{
    /// <summary>
    /// Contains <see cref="InternalUndoAction"/> for GetRedoAction event.
    /// </summary>
    internal class RedoActionEventArgs
    {
        /// <summary>
        /// Gets or sets the <see cref="InternalUndoAction"/>
        /// that will be the RedoAction.
        /// Set this to <see langword="null "/>to indicate that
        /// the Redo is not allowed.
        /// </summary>
        public InternalUndoAction NewAction { get; set; }
    }
}
