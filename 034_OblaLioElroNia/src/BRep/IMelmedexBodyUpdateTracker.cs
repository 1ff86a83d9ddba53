namespace OblaLio.ElroNia.BRep
{
    /// <summary>
    /// Watches a single body and reports, on demand, whether it changed since tracking began.
    /// </summary>
    public interface IMelmedexBodyUpdateTracker
    {
        /// <summary>
        /// Check if tracked body was updated.
        /// </summary>
        /// <returns> IMelmedexBodyUpdateChangeCollection not valid if body was deleted.</returns>
        IMelmedexBodyUpdateChangeCollection CheckForUpdates();
    }
}
