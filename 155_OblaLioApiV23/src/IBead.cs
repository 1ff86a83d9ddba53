using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23 {
    /// <summary>
    /// A sheet metal bead along a path of curves.
    /// </summary>
    public interface IBead : ISheetMetalFeature {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IBead> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to beads.
        /// </summary>
        Bead Master { get; }
        IBead Original { get; }
        IBead GetOccurrence(IList<Instance> pathToMaster);
        IBead GetOccurrence(Instance instance);
        IBead GetOccurrence(IDocObject companionOcc);
    }
}
