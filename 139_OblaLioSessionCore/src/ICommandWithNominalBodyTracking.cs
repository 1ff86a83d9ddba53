namespace OblaLio.SessionCore
{
    /// <summary>
    /// A command that carries nominal body tracking information.
    /// </summary>
    public interface ICommandWithNominalBodyTracking
    {
        /// <summary>
        /// Gets or sets the body tracker of the command.
        /// </summary>
        INominalBodyTracker NominalBodyTracker { get; set; }
    }
}
