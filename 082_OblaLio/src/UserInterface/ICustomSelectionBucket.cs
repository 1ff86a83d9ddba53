namespace OblaLio.UserInterface
{
    /// <summary>
    /// A command that implements this interface indicates that it can provide a custom selection bucket.
    /// </summary>
    public interface ICustomSelectionBucket
    {
        /// <summary>
        /// Gets the selection bucket to use to perform a hit test under the cursor.
        /// Return SelectionBucket.Custom to prevent any hit testing from happening.
        /// </summary>
        SelectionBucket NextSelectionBucket { get; }

        /// <summary>
        /// Return true to have hits seem like Control is pressed.
        /// This causes the "adding to selection" behavior.
        /// Return false to have hits seem like Control is not pressed.
        /// This causes the "replacing selection" behavior.
        /// Return null to use the actual state of the Control key.
        /// </summary>
        bool? ControlSelection { get; }
    }
}
