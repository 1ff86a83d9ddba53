namespace OblaLio.UserInterface
{
    /// <summary>
    /// Marks one state of a selection list. A list takes a new state whenever its content
    /// changes, so a holder of an old state sees a change by comparing references.
    /// </summary>
    public sealed class SelectionUpdateState
    {
        /// <summary>
        /// A state that no list has: comparing against it always reports a change.
        /// </summary>
        public static readonly SelectionUpdateState Empty = new SelectionUpdateState();

        private SelectionUpdateState()
        {
        }

        /// <summary>
        /// A new state, different from every state made before.
        /// </summary>
        public static SelectionUpdateState CreateUniqueUpdateState()
        {
            return new SelectionUpdateState();
        }
    }
}
