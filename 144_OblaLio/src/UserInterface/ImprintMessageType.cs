namespace OblaLio.UserInterface
{
    /// <summary>
    /// The type of message to go in the prompt and status bars.
    /// </summary>
    public enum ImprintMessageType
    {
        /// <summary>
        /// Explaining what QAPI does, how to use it.
        /// </summary>
        FindMessage,

        /// <summary>
        /// Explaining the mroe information on the panel, what the colors mean.
        /// </summary>
        FindTruncatedMessage,
    
        /// <summary>
        /// Explaining how QIPI works, calling out topology sharing.
        /// </summary>
        FixMessage,
    }
}
