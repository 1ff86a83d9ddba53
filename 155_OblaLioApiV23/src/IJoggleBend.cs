using System.Collections.Generic;

namespace OblaLio.Api.V23 {
    /// <summary>
    /// A joggle bend with angles, an inner radius and a height.
    /// </summary>
    public interface IJoggleBend : IBend, IHasBendRadius {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IJoggleBend> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to joggle bends.
        /// </summary>
        JoggleBend Master { get; }
        IJoggleBend Original { get; }
        IJoggleBend GetOccurrence(IList<Instance> pathToMaster);
        IJoggleBend GetOccurrence(Instance instance);
        IJoggleBend GetOccurrence(IDocObject companionOcc);
        /// <summary>
        /// Null when the joggle has no height set.
        /// </summary>
        double? Height { get; }
        
    }
}
