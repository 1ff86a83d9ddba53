using System.Collections.Generic;

namespace OblaLio.Inference
{
    /// <summary>
    /// The Scripter for Non-Parameterized face inferences.
    /// </summary>
    public class FaceRelationScripter : ScripterBase, IPowerSelectionScripter
    {
        /// <summary>
        /// Always scripted from the seed; SeedItems is not filled here and must be assigned by the
        /// caller.
        /// </summary>
        public FaceRelationScripter(FaceInferredRelation.RelationType relationType, SearchInfo searchInfo)
        {
            FromSeed = true;
            RelationType = relationType;
            SearchInfo = searchInfo;
        }

        /// <summary>
        /// The type of relation.
        /// </summary>
        public FaceInferredRelation.RelationType RelationType { get; private set; }

        /// <summary>
        /// Search Info.
        /// </summary>
        public SearchInfo SearchInfo { get; private set; }

        /// <summary>
        /// From Seed: true.
        /// </summary>
        public bool FromSeed { get; private set; }

        /// <summary>
        /// The seed.
        /// </summary>
        public System.Collections.Generic.ICollection<IEvaluation> SeedItems { get; set; }
    }
}
