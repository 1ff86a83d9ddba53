/*
 * Versioned feature definition with layer and visibility. It lists the evaluation monikers it
 * refers to, with a separate count, and holds an overall Locked flag plus one flag per implicit
 * coordinate from X to W.
 */
using System.Collections.Generic;
namespace OblaLio{
    public partial interface IFeatureDef : IVersionedDefinition, IHasLayerDef, IHasVisibilityDef {
        new IFeature GetEvaluation(IEvalContext context);
        IEnumerable<IMoniker<IEvaluation>> Monikers { get; }
        int MonikersCount { get; }
        bool Locked { get; set; }
        /// <summary>
        /// One flag for each coordinate that IFeature can query: X, Y and Z, then U, V and W.
        /// </summary>
        bool LockedImplicitX { get; set; }
        bool LockedImplicitY { get; set; }
        bool LockedImplicitZ { get; set; }
        bool LockedImplicitU { get; set; }
        bool LockedImplicitV { get; set; }
        bool LockedImplicitW { get; set; }
    }
}
