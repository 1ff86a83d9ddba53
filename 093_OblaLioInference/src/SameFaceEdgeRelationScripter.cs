using System.Collections.Generic;

namespace OblaLio.Inference
{
    /// <summary>
    /// Scripter for the same face edge relation
    /// </summary>
    public class SameFaceEdgeRelationScripter : ScripterBase, IPowerSelectionScripter
    {
        /// <summary>
        /// Always scripted from the seed; unlike EdgeRelationScripter, SeedItems is left unset here
        /// and must be assigned by the caller.
        /// </summary>
        public SameFaceEdgeRelationScripter(SearchInfo searchInfo, INominalFace face)
        {
            FromSeed = true;
            SearchInfo = searchInfo;
            Face = face;
        }

        /// <summary>
        /// The Face these edges should belong to.
        /// </summary>
        public INominalFace Face { get; private set; }

        /// <summary>
        /// SearchInfo.
        /// </summary>
        public SearchInfo SearchInfo { get; private set; }

        /// <summary>
        /// Same from seed.
        /// </summary>
        public bool FromSeed { get; private set; }

        /// <summary>
        /// The seed.
        /// </summary>
        public ICollection<IEvaluation> SeedItems { get; set; }
    }
}
