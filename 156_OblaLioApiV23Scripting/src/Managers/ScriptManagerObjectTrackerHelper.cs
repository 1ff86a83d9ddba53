/*
 * Keeps one datum tracker and one evaluation tracker on a document as static state shared by every
 * caller. ScriptManagerStartObjectTrackers creates and initializes both. The two query methods
 * collect each tracker's added, removed and changed objects into new lists and wrap them in the
 * change classes. Before the start call, both queries return three empty collections.
 */
using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Managers
{
    internal static class ScriptManagerObjectTrackerHelper
    {
        private static ObjectTracker<OblaLio.IDatum> datumTracker = null;
        private static ObjectTracker<OblaLio.IEvaluation> evaluationTracker = null;

        private static OblaLio.IDocument _doc;

        /// <summary>
        /// Each call replaces both trackers with fresh, initialized ones on the given document, and
        /// the earlier trackers are no longer referenced from these fields.
        /// </summary>
        public static void ScriptManagerStartObjectTrackers(OblaLio.IDocument doc)
        {
            _doc = doc;
            datumTracker = new ObjectTracker<OblaLio.IDatum>(doc);
            datumTracker.Initialize();
            evaluationTracker = new ObjectTracker<OblaLio.IEvaluation>(doc);
            evaluationTracker.Initialize();
        }

        public static ScriptManagerDatumChanges ScriptManagerGetChangedDatumFromTracker()
        {
            List<OblaLio.IDatum> addedDatums = new List<OblaLio.IDatum>();
            List<OblaLio.IDatum> removedDatums = new List<OblaLio.IDatum>();
            List<OblaLio.IDatum> changedDatums = new List<OblaLio.IDatum>();
            if (datumTracker != null)
            {
                // GetChanges fills the three lists made here, and the returned object wraps those
                // same lists.
                datumTracker.GetChanges(addedDatums, removedDatums, changedDatums);
            }

            return new ScriptManagerDatumChanges(addedDatums, removedDatums, changedDatums);
        }

        public static ScriptManagerEvaluationChanges<OblaLio.IEvaluation> ScriptManagerGetChangedEvaluationsFromTracker()
        {
            List<OblaLio.IEvaluation> addedEvals = new List<OblaLio.IEvaluation>();
            List<OblaLio.IEvaluation> removedEvals = new List<OblaLio.IEvaluation>();
            List<OblaLio.IEvaluation> changedEvals = new List<OblaLio.IEvaluation>();
            if (evaluationTracker != null)
                evaluationTracker.GetChanges(addedEvals, removedEvals, changedEvals);

            return new ScriptManagerEvaluationChanges<OblaLio.IEvaluation>(addedEvals, removedEvals, changedEvals);
        }
    }
}
