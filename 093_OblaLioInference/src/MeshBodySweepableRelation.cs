/*
 * Defines a body relation that lists sweepable bodies or, when findSwept is true, swept bodies;
 * the flag is fixed at construction and only changes which resource text Name and SingleItemName
 * return.
 */
using System.Collections.Generic;
using OblaLio.Properties;

namespace OblaLio.Inference
{
    public class MeshBodySweepableRelation : BodyInferredRelation
    {
        public MeshBodySweepableRelation(INominalBody seedNomBody, ICollection<INominalBody> nomBodies, SearchInfo searchInfo, bool findSwept = false) : base(RelationType.SweepableBodies, seedNomBody, nomBodies, searchInfo, 99)
        {
            this.searchInfo = searchInfo;
            this.lookForSwept = findSwept;
        }

        /// <summary>
        /// Null when the seed is not an INominalBody, since the cast uses as.
        /// </summary>
        public INominalBody SeedBody
        {
            get
            {
                return this.Seed as INominalBody;
            }
        }

        public SearchInfo SearchInfo
        {
            get { return this.searchInfo; }
        }

        public override string Name
        {
            get
            {
                if (!this.lookForSwept)
                {
                    return Resources.AllSweepableBodies;
                }

                return Resources.AllSweptBodies;
            }
        }

        public override string SingleItemName
        {
            get
            {
                if (!this.lookForSwept)
                {
                    return Resources.SweepableBodySingleItem;
                }

                return Resources.SweptBodySingleItem;
            }
        }

        /// <summary>
        /// Defaults to false, matching the constructor's optional findSwept argument, so callers
        /// that omit it get the sweepable wording.
        /// </summary>
        private readonly bool lookForSwept = false;
        private readonly OblaLio.Inference.SearchInfo searchInfo;
    }
}
