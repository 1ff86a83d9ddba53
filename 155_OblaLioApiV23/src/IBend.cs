using System.Collections.Generic;

namespace OblaLio.Api.V23 {
    /// <summary>
    /// A sheet metal bend, with the bend allowance read from its master.
    /// </summary>
    public interface IBend : ISheetMetalFeature {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IBend> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to bends.
        /// </summary>
        Bend Master { get; }
        IBend Original { get; }
        IBend GetOccurrence(IList<Instance> pathToMaster);
        IBend GetOccurrence(Instance instance);
        IBend GetOccurrence(IDocObject companionOcc);
    }
}
