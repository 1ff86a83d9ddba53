namespace OblaLio.ElroNia.BRep
{
    using System.Collections.Generic;

    /// <summary>
    /// Owns the set of body update trackers and switches tracking off and on for all of them
    /// together.
    /// </summary>
    public interface IMelmedexBodyUpdateTrackerManager
    {
        /// <summary>
        /// Cancels updates. (Stops body update tracking)
        /// </summary>
        void ResetTracking();

        /// <summary>
        /// Resumes updates.
        /// </summary>
        void ResumeTracking();

        /// <summary>
        /// Empties the Trackers collection. Tracking is not stopped or resumed by this call alone.
        /// </summary>
        void Clear();

        ICollection<IMelmedexBodyUpdateTracker> Trackers { get; }
    }
}
