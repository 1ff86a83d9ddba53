namespace OblaLio.Modeler
{
    /// <summary>
    /// Supports the CopyToSplitConvertingTracker
    /// </summary>
    public class CopyToSplitConvertingTrackerBlock : TrackerBlock<CopyToSplitConvertingTracker>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CopyToSplitConvertingTrackerBlock"/> class that uses a child CopyToSplitConvertingTracker.
        /// </summary>
        /// <param name="tracker">Tracker to parent the CopyToSplitConvertingTracker.</param>
        public CopyToSplitConvertingTrackerBlock(ITracker tracker)
            : base(tracker != null ? new CopyToSplitConvertingTracker(tracker) : null) { }

        /// <summary>
        /// Commits any stored events to the parent.
        /// Once a commit has been called then the CopyToSplitConvertingTracker is no longer valid.
        /// </summary>
        public void Commit()
        {
            // Flush pushes the gathered copies to the parent as splits; with a null parent tracker
            // there is nothing to commit.
            if (Tracker != null) Tracker.Flush();
        }
    }
}
