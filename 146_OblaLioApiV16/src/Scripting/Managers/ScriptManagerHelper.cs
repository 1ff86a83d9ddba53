namespace OblaLio.Api.V16.Scripting.Managers
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Helper to pass end user information about what has changed.
    /// The details of these aren't too important, it's just a way to pass
    /// these lists around without creating three custom 'out' parameters.
    /// </summary>
    internal class ScriptManagerDatumChanges
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptManagerDatumChanges" /> class.
        /// </summary>
        /// <param name="added">The added.</param>
        /// <param name="deleted">The deleted.</param>
        /// <param name="changed">The changed.</param>
        public ScriptManagerDatumChanges(IList<OblaLio.IDatum> added, IList<OblaLio.IDatum> deleted, IList<OblaLio.IDatum> changed)
        {
            // Wraps the caller's lists without copying, so later changes to those lists show
            // through these read-only views.
            this.Added = new ReadOnlyCollection<OblaLio.IDatum>(added);
            this.Deleted = new ReadOnlyCollection<OblaLio.IDatum>(deleted);
            this.Changed = new ReadOnlyCollection<OblaLio.IDatum>(changed);
        }

        /// <summary>
        /// Gets the added.
        /// </summary>
        /// <value>The added.</value>
        public ReadOnlyCollection<OblaLio.IDatum> Added { get; private set; }

        /// <summary>
        /// Gets the deleted.
        /// </summary>
        /// <value>The deleted.</value>
        public ReadOnlyCollection<OblaLio.IDatum> Deleted { get; private set; }

        /// <summary>
        /// Gets the changed.
        /// </summary>
        /// <value>The changed.</value>
        public ReadOnlyCollection<OblaLio.IDatum> Changed { get; private set; }
    }

    /// <summary>
    /// Helper to pass end user information about what has changed.
    /// The details of these aren't too important, it's just a way to pass
    /// these lists around without creating three custom 'out' parameters.
    /// </summary>
    /// <typeparam name="TEvaluation">The type of the evaluation.</typeparam>
    internal class ScriptManagerEvaluationChanges<TEvaluation> where TEvaluation : class, OblaLio.IEvaluation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptManagerEvaluationChanges&lt;TEvaluation&gt;" /> class.
        /// </summary>
        /// <param name="added">The added.</param>
        /// <param name="deleted">The deleted.</param>
        /// <param name="changed">The changed.</param>
        public ScriptManagerEvaluationChanges(IList<TEvaluation> added, IList<TEvaluation> deleted, IList<TEvaluation> changed)
        {
            // Same no-copy wrapping; a null list throws here from the ReadOnlyCollection
            // constructor.
            this.Added = new ReadOnlyCollection<TEvaluation>(added);
            this.Deleted = new ReadOnlyCollection<TEvaluation>(deleted);
            this.Changed = new ReadOnlyCollection<TEvaluation>(changed);
        }

        /// <summary>
        /// Gets the added.
        /// </summary>
        /// <value>The added.</value>
        public ReadOnlyCollection<TEvaluation> Added { get; private set; }

        /// <summary>
        /// Gets the deleted.
        /// </summary>
        /// <value>The deleted.</value>
        public ReadOnlyCollection<TEvaluation> Deleted { get; private set; }

        /// <summary>
        /// Gets the changed.
        /// </summary>
        /// <value>The changed.</value>
        public ReadOnlyCollection<TEvaluation> Changed { get; private set; }
    }
}
