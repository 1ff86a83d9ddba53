namespace OblaLio
{
    using OblaLio.Inference;
    using System.Collections.Generic;

    /// <summary>
    /// Holds a single inferred relation.
    /// </summary>
    public class SingleInferredRelation : IInferredRelationGroup, IScriptedPowerSelection
    {
        /// <summary>
        /// Gets or sets the relation for which this object exists.
        /// </summary>
        public IInferredRelation Relation { get; set; }

        /// <summary>
        /// Gets or sets whether this relation's creation should search all bodies for relations, or just the relation's subject.
        /// </summary>
        public bool SearchAllBodies {
            get;
            set;
        }

        /// <summary>
        /// Evaluation of the seeds of the InferredRelation
        /// </summary>
        public ICollection<IEvaluation> SeedInfo {
            get {
                // A new collection is built on every read, so adding to it never changes the
                // relation. This throws if Relation is null, unlike Scripter.
                return new System.Collections.ObjectModel.Collection<IEvaluation> { Relation.Seed };
            }
        }

        /// <summary>
        /// Gets all other selected items
        /// </summary>
        public ICollection<IEvaluation> Selection {
            // Only this class can assign it, and nothing shown does, so it stays null unless set
            // elsewhere in this class.
            get; private set;
        }

        /// <summary>
        /// Scripter to use for run user-based calculations
        /// </summary>
        public IScripter Scripter {
            get {
                // With no relation there is no scripter, and callers get null rather than an
                // exception.
                IPowerSelectionScripter scripter = Relation == null ? null : Relation.Scripter;
                // Seeds are filled in only once, so seed items already set on the relation's
                // scripter are kept and never overwritten here.
                if (scripter != null && scripter.SeedItems == null)
                    scripter.SeedItems = SeedInfo;
                return scripter;
            }
        }
    }
}
