using System.Collections.Generic;

namespace OblaLio.Inference
{
    /// <summary>
    /// IPowerSelectionScripter subclass for BodyVolumeRelation.
    /// </summary>
    public class BodyVolumeRelationScripter : ScripterBase, IPowerSelectionScripter
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="BodyVolumeRelationScripter" /> class.
        /// BodyVolumeRelationScripter constructor
        /// </summary>
        /// <param name="searchInfo">A searchInfo.</param>
        /// <param name="volume">The volume of the body.</param>
        /// <param name="comparison">The comparison criteria.</param>
        /// <param name="fromSeed">True if first to select, false if being set from a balloon.</param>
        public BodyVolumeRelationScripter(SearchInfo searchInfo, double volume, BodyVolumeRelation.VolumeComparison comparison, bool fromSeed)
        {
            // Values are snapshotted at creation, so later edits to the relation do not change an
            // existing scripter.
            Volume = volume;
            Comparison = comparison;
            SearchInfo = searchInfo;
            // False when the volume was typed into the balloon rather than taken from the seed.
            this.FromSeed = fromSeed;
        }
        #endregion
        /// <summary>
        /// The volume of the body.
        /// </summary>
        public double Volume { get; private set; }

        /// <summary>
        /// The comparison criteria.
        /// </summary>
        public BodyVolumeRelation.VolumeComparison Comparison { get; private set; }

        /// <summary>
        /// The search info
        /// </summary>
        public SearchInfo SearchInfo { get; private set; }

        /// <summary>
        /// Is From Seed - exists in the interface.
        /// </summary>
        public bool FromSeed { get; private set; }

        /// <summary>
        /// Seed items.
        /// </summary>
        public ICollection<IEvaluation> SeedItems { get; set; }
    }

}
