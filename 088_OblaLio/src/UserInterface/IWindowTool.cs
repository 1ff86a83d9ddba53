namespace OblaLio.UserInterface
{
    /// <summary>
    /// Tool bound to one interaction window and its context.
    /// </summary>
    public interface IWindowTool
    {
        IInteractionWindow Window { get; }

        IInteractionContext CurrentContext { get; }

        /// <summary>
        /// Cancels the interaction, if possible
        /// </summary>
        /// <returns>True if handled</returns>
        bool CancelInteraction();
    }
}
