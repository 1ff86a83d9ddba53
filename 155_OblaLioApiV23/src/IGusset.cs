using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;
using System.Diagnostics.CodeAnalysis;

namespace OblaLio.Api.V23 {
    /// <summary>
    /// A gusset sheet metal feature with a settable style.
    /// </summary>
    public interface IGusset : ISheetMetalFeature {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IGusset> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to gussets.
        /// </summary>
        Gusset Master { get; }
        IGusset Original { get; }
        IGusset GetOccurrence(IList<Instance> pathToMaster);
        IGusset GetOccurrence(Instance instance);
        IGusset GetOccurrence(IDocObject companionOcc);
    }
}
