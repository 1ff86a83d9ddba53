namespace OblaLio.Api.V19
{
    /// <summary>
    /// The type of the roll event is used to communicate the differences between undone commands.
    /// </summary>
    public enum RollEventType
    {
        /// <summary>
        /// The ChangeRoll event type means that you can redo the undone command.
        /// </summary>
        Temporary,
        /// <summary>
        /// The RolledBack event type means that you cannot redo the undone command.
        /// </summary>
        Committed,
    }
}
