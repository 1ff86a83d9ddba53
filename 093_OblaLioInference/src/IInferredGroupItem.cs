/*
 * Declares a read-only pairing of an inferred relation with its design objects, seed item and
 * seed-selection flag.
 */
using System.Collections.Generic;

namespace OblaLio.Inference
{
    public interface IInferredGroupItem
    {
        ICollection<IEvaluation> DesignObjects { get; }
        IInferredRelation InferredRelation { get; }
        IEvaluation SeedItem { get; }
        bool SelectSeedItem { get; }
    }
}
