/*
 * Wraps a caller-given label, a seed and the found evaluations as a fixed relation that never
 * updates, offers no single-item expansion and sorts under Other.
 */
using System.Collections.Generic;
using OblaLio.Properties;

namespace OblaLio.Inference
{
    public class CustomInferredRelation : BaseInferredRelation
    {
        readonly string label;
        private const int defaultPriority = 100;

        public CustomInferredRelation(string label, IEvaluation seedEval, ICollection<IEvaluation> foundEvals)
            : base(seedEval, foundEvals, defaultPriority)
        {
            this.label = label;
        }

        /// <summary>
        /// Returns false because the relation keeps no search criteria to rerun, so the found set
        /// stays as constructed.
        /// </summary>
        public override bool Update(RelationSyncEvents syncEvents)
        {
            return false;
        }

        public override string Name
        {
            get { return label; }
        }

        /// <summary>
        /// A caller-labelled relation belongs to no category of its own.
        /// </summary>
        public override RelationCategory Category
        {
            get { return RelationCategory.Other; }
        }

        public override ImageType ImageType
        {
            get { return ImageType.PowerSelectionSameParent; }
        }

        public override bool SupportsSingleItemExpansion
        {
            get { return false; }
        }


        /// <summary>
        /// Any two instances count as the same type whatever their labels, because only the runtime
        /// type is compared.
        /// </summary>
        public override bool IsSameType(IInferredRelation other)
        {
            if (this.GetType() != other.GetType())
                return false;
            return true;
        }
    }
}
