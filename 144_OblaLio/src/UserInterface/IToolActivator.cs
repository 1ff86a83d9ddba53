namespace OblaLio.UserInterface
{
    /// <summary>
    /// Starts a tool from a selection event.
    /// </summary>
    public interface IToolActivator
    {
        /// <summary>
        /// Check IsEnabled and AllowMultipleSelection before calling.
        /// </summary>
        void Activate(SelectionEventArgs eventArgs);

        /// <summary>
        /// Return false if the activator is disabled. Mostly used for UI.
        /// </summary>
        bool IsEnabled { get; }

        /// <summary>
        /// Some activators, such as the one used for transform tools, cannot be run in a multiselect context:
        /// all the state that we gather in an activator is switched out when more than one object is selected.
        /// For instance there's no way for the command itself to retrieve whether we clicked on the symmetric plane,
        /// or which handle had been selected. Only weird solution that could work is to create a hidden specific
        /// context for transform tools and re-emit the activation... but then it would not be undoable... 
        /// So, we need a property to test that in the ribbon command.
        /// </summary>
        bool AllowMultipleSelection { get; }
    }
}
