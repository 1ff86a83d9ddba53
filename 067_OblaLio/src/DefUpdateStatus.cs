namespace OblaLio
{
    /// <summary>
	/// This enum is used for to track the internal Defintion status and asists in updating.
	/// </summary>
	internal enum DefUpdateStatus : byte
    {
        /// <summary>
        /// Initial value of a new Definition without an update history.
        /// </summary>
        NotUpdated,

        /// <summary>
        /// Indicates that the Defintion has been updated at least once, but not updated after a change.
        /// </summary>
        SelfUpdated,

        /// <summary>
        /// Occurs when a definition changes but has not yet been updated.
        /// </summary>
        SelfAndParentUpdated
    }
}
