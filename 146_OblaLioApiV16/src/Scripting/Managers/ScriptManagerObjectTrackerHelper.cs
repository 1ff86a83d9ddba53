namespace OblaLio.Api.V16.Scripting.Managers
{
    using System.Collections.Generic;

    /// <summary>
    /// A helper file to allow us to react to changes in the document.
    /// </summary>
    internal static class ScriptManagerObjectTrackerHelper
    {
        /// <summary>
        /// Datumtracker.
        /// </summary>
        private static OblaLio.ObjectTracker<OblaLio.IDatum> Datumtracker;

        /// <summary>
        /// Evaluationtracker.
        /// </summary>
        private static OblaLio.ObjectTracker<OblaLio.IEvaluation> Evaluationtracker;

        /// <summary>
        /// Doc.
        /// </summary>
        private static OblaLio.IDocument _doc;

        /// <summary>
        /// Scripts the manager start object trackers.
        /// </summary>
        /// <param name="doc">Doc.</param>
        public static void ScriptManagerStartObjectTrackers(OblaLio.IDocument doc)
        {
            // Each start replaces earlier trackers, so only the last document started is tracked
            // across the whole process.
            _doc = doc;

            // Start the change trackers
            Datumtracker = new OblaLio.ObjectTracker<OblaLio.IDatum>(doc);
            // Initialize sets the baseline, so later GetChanges reports only what changed after
            // this point.
            Datumtracker.Initialize();

            Evaluationtracker = new OblaLio.ObjectTracker<OblaLio.IEvaluation>(doc);
            // Evaluations are tracked separately from datums because the event manager only reads
            // this tracker.
            Evaluationtracker.Initialize();
        }

        /// <summary>
        /// Gets a listing of the object tracker information on this document!.
        /// </summary>
        /// <returns>An instance of the ScriptManagerDatumChanges class.</returns>
        public static ScriptManagerDatumChanges ScriptManagerGetChangedDatumFromTracker()
        {
            // This is our return set
            List<OblaLio.IDatum> added = new List<OblaLio.IDatum>();
            // When the tracker has not been started the result holds three empty lists rather than
            // null.
            List<OblaLio.IDatum> deleted = new List<OblaLio.IDatum>();
            List<OblaLio.IDatum> changed = new List<OblaLio.IDatum>();

            // And the the object tracker must exist...
            if (Datumtracker != null)
            {
                // Get the current changes
                Datumtracker.GetChanges(added, deleted, changed);
            }

            // Return what was posted
            return new ScriptManagerDatumChanges(added, deleted, changed);
        }

        /// <summary>
        /// Gets a listing of the object tracker information on this document!.
        /// </summary>
        /// <returns>An instance of the ScriptManagerEvaluationChanges class.</returns>
        public static ScriptManagerEvaluationChanges<OblaLio.IEvaluation> ScriptManagerGetChangedEvaluationsFromTracker()
        {
            // This is our return set
            List<OblaLio.IEvaluation> added = new List<OblaLio.IEvaluation>();
            // Empty lists here mean nothing is reported, so the event manager never fires before
            // the trackers start.
            List<OblaLio.IEvaluation> deleted = new List<OblaLio.IEvaluation>();
            List<OblaLio.IEvaluation> changed = new List<OblaLio.IEvaluation>();

            // And the the object tracker must exist...
            if (Evaluationtracker != null)
            {
                // Get the current changes
                Evaluationtracker.GetChanges(added, deleted, changed);
            }

            // Return what was posted
            return new ScriptManagerEvaluationChanges<OblaLio.IEvaluation>(added, deleted, changed);
        }
    }
}
