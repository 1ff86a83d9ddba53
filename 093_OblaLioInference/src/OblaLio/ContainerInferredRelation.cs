using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    using OblaLio.Inference;

    /// <summary>
    /// Holds a group of relations that will be applied as a single relation.
    /// </summary>
    public class ContainerInferredRelation : IInferredRelationGroup, IScriptedPowerSelection
    {
        /// <summary>
        /// Evaluation of the seeds of the InferredRelation
        /// </summary>
        public ICollection<IEvaluation> SeedInfo {
            get;
            set;
        }

        /// <summary>
        /// Gets all other selected items
        /// </summary>
        public ICollection<IEvaluation> Selection {
            get;
            private set;
        }

        /// <summary>
        /// Scripter to use for run user-based calculations
        /// </summary>
        public IScripter Scripter {
            get {
                // Only the first relation's scripter is used, and the order of "first" depends on
                // the collection supplied. An empty or null set of relations yields a null
                // scripter.
                IPowerSelectionScripter scripter = Relations == null || Relations.Count == 0 ? null : Relations.First().Scripter;
                // Existing seed items win; SeedInfo is handed over only when none are set, and it
                // may itself be null.
                if (scripter != null && scripter.SeedItems == null)
                    scripter.SeedItems = SeedInfo;
                return scripter;
            }
        }

        /// <summary>
        /// Gets the collection of inferred relations grouped into a single inferred relation.
        /// </summary>
        public ICollection<IInferredRelation> Relations {
            get;
            set;
        }

        /// <summary>
        /// Replaces the list of relations in this relation with a given collection.
        /// </summary>
        public void ReplaceRelations(ICollection<IInferredRelation> relations) {
            // Copies the given items into a new list, so later changes to the caller's collection
            // do not affect this group. A null argument throws.
            Relations = new List<IInferredRelation>(relations);
        }

        /// <summary>
        /// Gets or sets whether this relation's creation should search all bodies for relations, or just the relation's subject.
        /// </summary>
        public bool SearchAllBodies {
            get;
            set;
        }
    }
}
