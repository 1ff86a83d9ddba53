/*
 * Holds the added, deleted and changed results of one tracker query as read-only views: one class
 * for datums, and one generic class over evaluation types. ScriptManagerObjectTrackerHelper builds
 * both, and ScriptEventManager reads the Changed view of the evaluation form.
 */
using System.Collections.Generic;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting;
using OblaLio.UserInterface;
using System.Collections.ObjectModel;



namespace OblaLio.Api.V23.Scripting.Managers
{
    internal class ScriptManagerDatumChanges
    {
        public ReadOnlyCollection<OblaLio.IDatum> Added { get; private set; }
        public ReadOnlyCollection<OblaLio.IDatum> Deleted { get; private set; }
        public ReadOnlyCollection<OblaLio.IDatum> Changed { get; private set; }

        /// <summary>
        /// Each ReadOnlyCollection wraps the given list instead of copying it, so later edits to
        /// that list show through the view; a null list throws ArgumentNullException.
        /// </summary>
        public ScriptManagerDatumChanges(IList<OblaLio.IDatum> added, IList<OblaLio.IDatum> deleted, IList<OblaLio.IDatum> changed)
        {
            this.Added = new ReadOnlyCollection<OblaLio.IDatum>(added);
            this.Deleted = new ReadOnlyCollection<OblaLio.IDatum>(deleted);
            this.Changed = new ReadOnlyCollection<OblaLio.IDatum>(changed);
        }
    }

    internal class ScriptManagerEvaluationChanges<TEvaluation> where TEvaluation : class, OblaLio.IEvaluation
    {
        public ReadOnlyCollection<TEvaluation> Added { get; private set; }
        public ReadOnlyCollection<TEvaluation> Deleted { get; private set; }
        public ReadOnlyCollection<TEvaluation> Changed { get; private set; }

        /// <summary>
        /// Same wrapping as the datum form, with the element type fixed by the caller; the helper
        /// uses it with IEvaluation itself.
        /// </summary>
        public ScriptManagerEvaluationChanges(IList<TEvaluation> added, IList<TEvaluation> deleted, IList<TEvaluation> changed)
        {
            this.Added = new ReadOnlyCollection<TEvaluation>(added);
            this.Deleted = new ReadOnlyCollection<TEvaluation>(deleted);
            this.Changed = new ReadOnlyCollection<TEvaluation>(changed);
        }
    }

}
