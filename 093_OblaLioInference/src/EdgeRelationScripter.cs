using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Inference
{
    /// <summary>
    /// The Scripter for edge inferences.
    /// </summary>
    public class EdgeRelationScripter : ScripterBase, IPowerSelectionScripter
    {
        /// <summary>
        /// The scripter starts from the seed and copies the search's seed collection when one
        /// exists; otherwise SeedItems stays null until set.
        /// </summary>
        public EdgeRelationScripter(EdgeInferredRelation.RelationType relationType, SearchInfo searchInfo)
        {
            FromSeed = true;
            RelationType = relationType;
            SearchInfo = searchInfo;
            if(searchInfo.Seed != null)
            {
                SeedItems = searchInfo.Seed;
            }
        }
        /// <summary>
        /// The relation type.
        /// </summary>
        public EdgeInferredRelation.RelationType RelationType { get; private set; }

        /// <summary>
        /// SearchInfo.
        /// </summary>
        public SearchInfo SearchInfo { get; private set; }

        /// <summary>
        /// From seed.
        /// </summary>
        public bool FromSeed { get; private set; }

        /// <summary>
        /// The seed.
        /// </summary>
        public ICollection<IEvaluation> SeedItems { get; set; }
    }
}
