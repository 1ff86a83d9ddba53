namespace OblaLio.Api.V19
{
    /// <summary>
    /// The roll direction is used to communicate the direction of the event to the event handler.
    /// </summary>
    public enum RollDirection
    {
        /// <summary>
        /// The event if the undo of a command
        /// </summary>
        Undo,
        /// <summary>
        /// The event is the redo of a command.
        /// </summary>
        Redo,
    }
}
